/*
 * Drives an enemy through a one-time entry phase and then an endless alternation of two sweeping
 * attack phases, spawning projectiles, sound objects, warp objects and camera shake as it goes.
 * Update does nothing unless the game state is Game and timerWait has run out, then dispatches on
 * kind to one of four phase routines. Each phase runs its entry actions once under
 * flagEndFirstAct, fires on its own cooldown through timerWaitShot, and at its end condition stops
 * the body, snaps its position, clears the flag and sets the next kind. counterShot is shared by
 * both spread-shot routines to rotate or order their projectiles.
 */
using UnityEngine;

public class tnk01Ctrl : MonoBehaviour
{
  private enum eMoveKind
  {
    Init,
    Mode1st,
    Mode2nd,
    Mode3rd,
  }

  /// <summary>
  /// Used both for the entry walk and for the leftward sweep of the second phase, moving left at 5
  /// units per second.
  /// </summary>
  private static readonly Vector2 VEL_INIT = new Vector2(-5.0f, 0.0f);
  private static readonly Vector2 VEL_3RD = new Vector2(6.0f, 0.0f);
  private static readonly Vector2 POS_WARP = new Vector2(6.05f, -3.00f);
  private static readonly Vector2 POS_SHOT = new Vector2(0.0f, 0.35f);
  private static readonly float VEL_EFC = 4.25f;
  private static readonly float VEL_UNI = 3.25f;

  private static readonly float TIME_WAIT_SHOT = 0.2f;
  private static readonly float TIME_WAIT_SHOT2 = 0.15f;
  private static readonly float TIME_WAIT_UNI = 0.3f;
  /// <summary>
  /// Bound for both sweeps: the second phase stops at x -12 and the third at x +12.
  /// </summary>
  private static readonly float POSX_OVER_SCR = 12.0f;


  public GameObject goHead;
  public GameObject goWarpZone;
  public GameObject goWarpExit;
  public GameObject efcB;
  public GameObject efcUnitMT_B;


  /// <summary>
  /// Starts at Init as the enum default; the order is Init, Mode1st, then Mode2nd and Mode3rd
  /// alternate without end.
  /// </summary>
  eMoveKind kind;

  ObjShake scObjShake;
  Rigidbody2D r2d;
  ObjPLSeek scObjPLSeek;
  Animator animator;

  void Start()
  {
    scObjShake = Camera.main.GetComponent<ObjShake>();
    r2d = GetComponent<Rigidbody2D>();
    scObjPLSeek = goHead.GetComponent<ObjPLSeek>();
    animator = goHead.GetComponent<Animator>();

    // Holds the first action back for half a second after the object starts.
    timerWait = 0.5f;
  }

  /// <summary>
  /// Guards the entry actions of a phase; every transition clears it so the next phase runs its
  /// entry block exactly once.
  /// </summary>
  bool flagEndFirstAct = false;

  float timerWait;
  float timerWaitShot;
  /// <summary>
  /// Shared by SetEfcShot and SetEfcShot2 and not reset on phase change, so the second routine
  /// continues from whatever value the first left.
  /// </summary>
  int counterShot;
  public GameObject seTnkHoukou;
  public GameObject seTnkShot;

  enum eSE
  {
    Houkou,
    Shot,
  }

  // Update is called once per frame
  void Update()
  {
    if (GameInfo.State != GameInfo.States.Game)
    {
      return;
    }

    // Transitions set timerWait to pause between phases; no phase routine runs while it is
    // positive.
    if (timerWait > 0.0f)
    {
      timerWait -= Time.deltaTime;
    }

    if (timerWait <= 0.0f)
    {
      //  行動開始

      if (kind == eMoveKind.Init)
      {
        WorkEnmAI0();
      }
      else if (kind == eMoveKind.Mode1st)
      {
        WorkEnmAI1();
      }
      else if (kind == eMoveKind.Mode2nd)
      {
        WorkEnmAI2();
      }
      else if (kind == eMoveKind.Mode3rd)
      {
        WorkEnmAI3();
      }
    }
  }

  void WorkEnmAI0()
  {
    /*
     * イニシャルモード
     * 　左にまで移動する
     * 　5f低速での移動
     */

    if (flagEndFirstAct == false)
    {
      flagEndFirstAct = true;
      r2d.velocity = VEL_INIT;
      scObjShake.DamegeShake(ObjShake.Impacts.high);
      SetSE(eSE.Houkou);
    }

    // When x reaches 0 the body is stopped and clamped there, then the warp zone and its exit are
    // spawned, the exit placed 0.5 below WarpZoneCtrl.POS_6_8.
    if (transform.position.x <= 0.0f)
    {
      r2d.velocity = Vector2.zero;
      transform.position = new Vector3(0, transform.position.y, transform.position.z);

      Instantiate(goWarpZone, transform.parent).transform.position = POS_WARP;
      Instantiate(goWarpExit, transform.parent).transform.position = new Vector2(WarpZoneCtrl.POS_6_8.x, WarpZoneCtrl.POS_6_8.y - 0.5f);
      animator.SetTrigger(AnmTrg.AtkTrigger);
      SetSE(eSE.Houkou);

      kind = eMoveKind.Mode1st;
      flagEndFirstAct = false;

    }
  }

  void WorkEnmAI1()
  {
    /*
     * 第一モード
     *　その場で回転しながら四方向に射撃する
     *　プレイヤーが上のラインに来たら次のモードへ
     */
    if (timerWaitShot > 0.0f)
    {
      timerWaitShot -= Time.deltaTime;
    }
    if (timerWaitShot <= 0.0f)
    {
      SetEfcShot();
      timerWaitShot = TIME_WAIT_SHOT;
    }

    // Uses the same height as the warp exit; zeroing timerWaitShot makes the second phase fire its
    // first volley as soon as its 0.5 second pause ends.
    if (scObjPLSeek.GetPLPos(true).y >= WarpZoneCtrl.POS_6_8.y - 0.5f)
    {
      //  プレイヤーのあるライン上にいるとき

      timerWaitShot = 0.0f;
      timerWait = 0.5f;
      SetSE(eSE.Houkou);
      kind = eMoveKind.Mode2nd;
    }
  }

  void WorkEnmAI2()
  {
    /*
     * 射撃第二モード
     * 左に移動しながら射撃モード
     * ６ｆスピードが変わり弾丸のパターンも変える
     */

    if (flagEndFirstAct == false)
    {
      flagEndFirstAct = true;
      r2d.velocity = VEL_INIT;
      scObjShake.DamegeShake(ObjShake.Impacts.high);
      SetSE(eSE.Houkou);
    }

    if (timerWaitShot > 0.0f)
    {
      timerWaitShot -= Time.deltaTime;
    }
    if (timerWaitShot <= 0.0f)
    {
      SetEfcShot2();
      timerWaitShot = TIME_WAIT_SHOT2;
    }

    // Starting from x 0 at 5 units per second, reaching -12 takes about 2.4 seconds, roughly 16
    // volleys at 0.15 seconds each.
    if (transform.position.x <= -POSX_OVER_SCR)
    {

    r2d.velocity = Vector2.zero;
    transform.position = new Vector3(-POSX_OVER_SCR, transform.position.y, transform.position.z);
      timerWaitShot = 0.0f;
      timerWait = 0.25f;
      animator.SetTrigger(AnmTrg.EndTrigger);
      SetSE(eSE.Houkou);
      kind = eMoveKind.Mode3rd;
      flagEndFirstAct = false;
    }

  }

  void WorkEnmAI3()
  {
    /*
     * 射撃第三モード
     * 右に移動しながら上下に射撃するモード
     */

    if (flagEndFirstAct == false)
    {
      flagEndFirstAct = true;
      r2d.velocity = VEL_3RD;
      scObjShake.DamegeShake(ObjShake.Impacts.high);
      SetSE(eSE.Houkou);
    }

    if (timerWaitShot > 0.0f)
    {
      timerWaitShot -= Time.deltaTime;
    }
    if (timerWaitShot <= 0.0f)
    {
      SetEfcUni();
      SetSE(eSE.Shot);
      timerWaitShot = TIME_WAIT_UNI;
    }

    // From -12 to +12 at 6 units per second takes 4 seconds, about 13 volleys at 0.3 seconds;
    // returning to Mode2nd replays its entry block, which sets the leftward velocity again.
    if (transform.position.x >= POSX_OVER_SCR)
    {
      r2d.velocity = Vector2.zero;
      transform.position = new Vector3(POSX_OVER_SCR, transform.position.y, transform.position.z);
      timerWaitShot = 0.0f;
      timerWait = 0.25f;
      animator.SetTrigger(AnmTrg.AtkTrigger);
      SetSE(eSE.Houkou);
      kind = eMoveKind.Mode2nd;
      flagEndFirstAct = false;
    }
  }

  void SetSE(eSE se)
  {
    if (se == eSE.Houkou)
    {
      // Sound is produced by instantiating a prefab under the same parent, so its playback and
      // lifetime are up to that prefab.
      Instantiate(seTnkHoukou, transform.parent);
    }
    else if (se == eSE.Shot)
    {
      Instantiate(seTnkShot, transform.parent);
    }
  }

  void SetEfcShot()
  {
    // One projectile per 90-step of the round table, each offset by counterShot and wrapped once,
    // so successive volleys rotate by 4 table steps.
    for(int ang = 0; ang < World.NUM_TABLE_ROUND; ang += 90)
    {
      int angle = ang + counterShot;

      if (angle >= World.NUM_TABLE_ROUND)
      {
        angle -= World.NUM_TABLE_ROUND;
      }

      GameObject goEfc = Instantiate(efcB,transform.parent);
      goEfc.transform.position = new Vector2(transform.position.x + POS_SHOT.x, transform.position.y + POS_SHOT.y);

      Vector2 pos = GetPosRound(angle);
      goEfc.GetComponent<Rigidbody2D>().velocity = new Vector2(pos.x * VEL_EFC,pos.y * VEL_EFC);

      // Depth comes from the angle, so projectiles in one volley draw at distinct orders below
      // zero.
      goEfc.GetComponent<SpriteRenderer>().sortingOrder = -1 - angle;

    }
    counterShot += 4;
    if (counterShot >= World.NUM_TABLE_ROUND)
    {
      counterShot = 0;
    }
  }

  void SetEfcShot2()
  {
    GameObject goEfc = Instantiate(efcB, transform.parent);
    goEfc.transform.position = new Vector2(transform.position.x + POS_SHOT.x, transform.position.y + POS_SHOT.y);

    Vector2 pos = GetPosRound(0);
    goEfc.GetComponent<Rigidbody2D>().velocity = new Vector2(pos.x * VEL_EFC, pos.y * VEL_EFC);

    // Each of the three shots takes the next lower sorting order; counterShot rises by 3 per call
    // and resets once it reaches 360, for example 357 becomes 360 and then 0.
    goEfc.GetComponent<SpriteRenderer>().sortingOrder = -counterShot++;

    goEfc = Instantiate(efcB, transform.parent);
    goEfc.transform.position = new Vector2(transform.position.x + POS_SHOT.x, transform.position.y + POS_SHOT.y);

    pos = GetPosRound(180);
    goEfc.GetComponent<Rigidbody2D>().velocity = new Vector2(pos.x * VEL_EFC, pos.y * VEL_EFC);

    goEfc.GetComponent<SpriteRenderer>().sortingOrder = -counterShot++;

    goEfc = Instantiate(efcB, transform.parent);
    goEfc.transform.position = new Vector2(transform.position.x + POS_SHOT.x, transform.position.y + POS_SHOT.y);

    pos = GetPosRound(90);
    goEfc.GetComponent<Rigidbody2D>().velocity = new Vector2(pos.x * VEL_EFC, pos.y * VEL_EFC);

    goEfc.GetComponent<SpriteRenderer>().sortingOrder = -counterShot++;

    if (counterShot >= 360)
    {
      counterShot = 0;
    }

  }

  static public Vector2 GetPosRound(int angle)
  {
    // Negative angles are clamped to 0 rather than wrapped, while values at or above the table
    // size wrap by repeated subtraction, so any int yields a valid index.
    while (angle < 0)
    {
      angle = 0;
    }
    while (angle >= World.NUM_TABLE_ROUND)
    {
      angle -= World.NUM_TABLE_ROUND;
    }
    Vector2 tbl = World.TableRound[angle];

    return new Vector2(tbl.x, tbl.y);
  }

  void SetEfcUni()
  {
    GameObject goEfc = Instantiate(efcUnitMT_B, transform.parent);
    goEfc.transform.position = new Vector2(transform.position.x + POS_SHOT.x, transform.position.y + POS_SHOT.y);

    // Two projectiles leave the same muzzle point, one straight up and one straight down at 3.25
    // units per second, drawn at orders -1 and -2.
    goEfc.GetComponent<Rigidbody2D>().velocity = new Vector2(0.0f, VEL_UNI);

    goEfc.GetComponent<SpriteRenderer>().sortingOrder = -1;

    //-------

    goEfc = Instantiate(efcUnitMT_B, transform.parent);
    goEfc.transform.position = new Vector2(transform.position.x + POS_SHOT.x, transform.position.y + POS_SHOT.y);

    goEfc.GetComponent<Rigidbody2D>().velocity = new Vector2(0.0f, -VEL_UNI);

    goEfc.GetComponent<SpriteRenderer>().sortingOrder = -2;

  }


}
