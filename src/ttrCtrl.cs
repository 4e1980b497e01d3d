/*
 * Controls a multi-phase boss as a state machine over eMoveKind. The AI picks an attack and first
 * runs toward the player. When the player enters that attack's range, the attack plays out through
 * timed stages, and a Wait pause follows. A barrier flag, shown on the goHaigorei child, is raised
 * during attacks. Hits that land while it is down advance aiNum, which sets the phase and scales
 * timings and patterns. Each of these hits starts a marker and a HaiMode pause that ends in
 * SetRev. The walls spawned in Start close in during phases 3 and 5, and the fifth landed hit
 * replaces the boss with the goal object.
 */
using UnityEngine;

public class ttrCtrl : MonoBehaviour
{
    private static readonly float FORCE_RUN = 30f;
    private static readonly float SPEED_MAX = 1f;
    private static readonly float SPEED_UNI = 3f;

    /// <summary>
    /// Each StsAtk gives the animator attack number, the total and effect-spawn times in seconds,
    /// the detection range used by CheckGoAtk, and the effect's local offset before mirroring.
    /// </summary>
    private static readonly StsAtk stsAtk01 = new StsAtk(
        0, 0.95f, 0.6f, new Vector2(2, 2.5f), new Vector2(0.15f, -0.7f)
        );
    private static readonly StsAtk stsAtk02 = new StsAtk(
        1, 1.717f, 0.717f, new Vector2(4, 3), new Vector2(0.6f, -0.26f)
        );
    /// <summary>
    /// The range is a full map size on both axes, so this attack triggers almost as soon as it is
    /// chosen.
    /// </summary>
    private static readonly StsAtk stsAtk03 = new StsAtk(
        3, 0.317f, 0.317f, new Vector2(World.SIZE_1MAP, World.SIZE_1MAP), new Vector2(0, 0)
        );

    public GameObject Sheep;
    public GameObject ttrWall;
    public GameObject goHaigorei;
    public GameObject efcTtrOpt;
    public GameObject efcTtrAtk01;
    public GameObject efcTtrAtk02;
    public GameObject efcUni;
    public GameObject goEfcDnf;
    public GameObject seDmg;
    public GameObject seBell;
    public GameObject seMotor;
    public GameObject efcBarrier;

    private ObjShake scObjShake;
    private GameObject goWallR;
    private GameObject goWallL;
    private ttrWallCtrl scWallR;
    private ttrWallCtrl scWallL;
    private Transform tfPL;
    private ObjData objData;
    private ObjData objDataHai;
    private ObjPLSeek scPLSeek;
    private Animator animator;              //自身のAnimatorを格納
    private ObjWStdRun objWStdRun;
    private EfcDown scEfcDown;

    private eMoveKind moveKind;
    private eMoveKind oldMove;

    /// <summary>
    /// This holds the attack chosen by the AI while moveKind is Run, so CheckGoAtk knows which
    /// range to test and which state to switch to.
    /// </summary>
    private eMoveKind nowSetAtk;
    private int countSameAtk;

    private int aiNum;
    private float timerWait;
    private float timerNext;

    private float timerAtk;
    /// <summary>
    /// numActAtk is the stage counter inside the current attack, and timerAtk is the seconds
    /// elapsed since it began. SetAtk resets both to 0.
    /// </summary>
    private float numActAtk;

    private bool oldLeftFlag;
    /// <summary>
    /// When true, CheckHit absorbs hits. SetBar is the only method that changes it.
    /// </summary>
    private bool flagBar;

    private enum eMoveKind
    {
        None,
        Wait,
        Run,
        Atk1,
        Atk2,
        Atk3,
        HaiMode
    }

    /// <summary>
    /// The three attack definitions are static readonly and shared by every instance, so calling
    /// SetNextAnm on one would change it for all bosses.
    /// </summary>
    private class StsAtk
    {
        public int AtkInt { get; private set; }
        public float TimeAnmAll { get; private set; }
        public float TimeEfcSet { get; private set; }
        public Vector2 Range { get; private set; } = Vector2.zero;
        public Vector2 EfcOffsetPos { get; private set; } = Vector2.zero;

        public StsAtk(int _AtkInt, float _TimeAnmAll, float _TimeEfcSet,
            Vector2 _Range, Vector2 _EfcOffsetPos)
        {
            AtkInt = _AtkInt;
            TimeAnmAll = _TimeAnmAll;
            TimeEfcSet = _TimeEfcSet;
            Range = new Vector2(_Range.x, _Range.y);
            EfcOffsetPos = new Vector2(_EfcOffsetPos.x, _EfcOffsetPos.y);

        }

        public void SetNextAnm(int _AtkInt, float _TimeAnmAll, float _TimeEfcSet)
        {
            AtkInt = _AtkInt;
            TimeAnmAll = _TimeAnmAll;
            TimeEfcSet = _TimeEfcSet;
        }
    }



    // Start is called before the first frame update
    void Start()
    {
        scObjShake = Camera.main.GetComponent<ObjShake>();

        objData = GetComponent<ObjData>();
        animator = GetComponent<Animator>();
        scPLSeek = GetComponent<ObjPLSeek>();
        objWStdRun = GetComponent<ObjWStdRun>();
        scEfcDown = GetComponent<EfcDown>();
        oldLeftFlag = animator.GetBool(AnmTrg.LeftFlag);
        objWStdRun.Init(FORCE_RUN, SPEED_MAX);

        tfPL = scPLSeek.GetPlayerTF();

        objDataHai = goHaigorei.GetComponent<ObjData>();
        // This mirrors the child once at start so it matches the initial facing. Later flips are
        // tracked in MyOrientedPlayer.
        if (objData.FlagLR == ObjData.FLAG_LEFT)
        {
            objDataHai.SetTurn();
        }

        // Both walls are spawned beside the boss, and Init must be called right after, because it
        // places the wall and fetches the movement component that Update uses.
        goWallR = Instantiate(ttrWall, transform.parent);
        scWallR = goWallR.GetComponent<ttrWallCtrl>();
        scWallR.Init(false);
        goWallL = Instantiate(ttrWall, transform.parent);
        scWallL = goWallL.GetComponent<ttrWallCtrl>();
        scWallL.Init(true);

        // This is the initial delay before the first decision. Update counts it down while
        // moveKind is None, and AI01 is then used while aiNum is 1.
        timerWait = 1.6f;

        aiNum = 1;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameInfo.State == GameInfo.States.Game)
        {
            // In HaiMode, CheckHit is skipped, so a hit flag raised during this pause is not
            // processed. SetRev clears it when the pause ends.
            if (moveKind == eMoveKind.HaiMode)
            {
                timerWait -= Time.deltaTime;
                if (timerWait <= 0) SetRev();
                return ;
            }

            CheckHit();

            // WorkAction runs only on a frame that starts with timerWait at 0 or below, so the
            // frame that reaches 0 only clears Wait, and acting starts on the next frame.
            if (timerWait <= 0) WorkAction();
            else
            {
                timerWait -= Time.deltaTime;
                if (timerWait <= 0)
                {
                    if (moveKind == eMoveKind.Wait) moveKind = eMoveKind.None;
                }
            }

        }
    }

    //動作
    private void WorkAction()
    {
        // Phase 1 always picks Atk1, while the later phases use the randomised AI02.
        if (aiNum == 1) WorkEnmAI01();
        else WorkEnmAI02();

        // CheckGoAtk is tested first and switches moveKind to the chosen attack when the player is
        // in range. That lets the attack dispatch below start the attack in the same frame.
        if (moveKind == eMoveKind.Run && !CheckGoAtk())
        {
            MyOrientedPlayer();

            if (scPLSeek.GetPLDist(true).x >= 1f)
            {
                objWStdRun.WorkStdRun(objData.FlagLR);
            }
            else
            {
                objWStdRun.WorkStdRun(0);
            }
            // Only AI02 sets timerNext. While it is 0, a run has no time limit. When it runs out,
            // moveKind becomes None, so the AI picks again on the next action frame.
            if (timerNext > 0)
            {
                timerNext -= Time.deltaTime;
                if (timerNext <= 0) moveKind = eMoveKind.None;
            }
        }

        if (moveKind == eMoveKind.Atk1)
        {
            WorkAtk01();
        }
        else if (moveKind == eMoveKind.Atk2)
        {
            WorkAtk02();
        }
        else if (moveKind == eMoveKind.Atk3)
        {
            WorkAtk03();
        }
    }

    //攻撃１の内容
    private void WorkAtk01()
    {
        timerAtk += Time.deltaTime;

        if (numActAtk == 0)
        {
            numActAtk = 1;
            animator.SetInteger(AnmTrg.AtkInt, stsAtk01.AtkInt);
            animator.SetTrigger(AnmTrg.AtkTrigger);

            // The barrier stays up for the whole attack and drops only when the attack finishes.
            SetBar(true);
        }
        else if (numActAtk == 1 && timerAtk >= stsAtk01.TimeEfcSet)
        {
            numActAtk = 2;

            GameObject efc = Instantiate(efcTtrAtk01,transform);
            float lr = 1;
            if (objData.FlagLR == ObjData.FLAG_LEFT) lr = -1;
            // The x offset is negated when facing left, so the effect appears on the facing side.
            // For example, an offset of 0.15 becomes -0.15.
            efc.transform.localPosition = new Vector3(stsAtk01.EfcOffsetPos.x * lr, stsAtk01.EfcOffsetPos.y, efc.transform.localPosition.z);
            objWStdRun.WorkStdRun(0);   // 移動側のタイマーの調整用
        }
        else if (timerAtk >= stsAtk01.TimeAnmAll)
        {
            SetTimeWaitAtkAft();
            SetBar(false);
        }

        // For the first 0.25 seconds the boss moves with twice the usual run input, which makes a
        // lunge. This overlaps the stage-0 frame.
        if (timerAtk <= 0.25f)
        {
            objWStdRun.WorkStdRun(objData.FlagLR * 2f);     // ダッシュアタック
        }
    }

    //攻撃２の内容
    private void WorkAtk02()
    {
        timerAtk += Time.deltaTime;

        if (numActAtk == 0)
        {
            numActAtk = 1;
            animator.SetInteger(AnmTrg.AtkInt, stsAtk02.AtkInt);
            animator.SetTrigger(AnmTrg.AtkTrigger);
            objWStdRun.WorkStdRun(0);

            SetBar(true);
        }
        else if (numActAtk == 1 && timerAtk >= stsAtk02.TimeEfcSet)
        {
            numActAtk = 2;
            animator.SetInteger(AnmTrg.AtkInt, stsAtk02.AtkInt + 1);
            animator.SetTrigger(AnmTrg.AtkTrigger);

            GameObject efc = Instantiate(efcTtrAtk02, transform);
            float lr = 1;
            if (objData.FlagLR == ObjData.FLAG_LEFT) lr = -1;
            efc.transform.localPosition = new Vector3(stsAtk02.EfcOffsetPos.x * lr, stsAtk02.EfcOffsetPos.y, efc.transform.localPosition.z);

            float moveF = objData.FlagLR * 6.4f;
            if (aiNum >= 4) moveF = objData.FlagLR * 6.9f;
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(moveF, 0, 0);
        }
        else if (numActAtk == 2 && timerAtk >= stsAtk02.TimeAnmAll)
        {
            numActAtk = 3;
            animator.SetTrigger(AnmTrg.EndTrigger);
            objWStdRun.WorkStdRun(0);
        }
        else if (numActAtk == 3 && timerAtk >= (stsAtk02.TimeAnmAll + 0.117f))
        {
            SetTimeWaitAtkAft();
            SetBar(false);
        }
    }

    //攻撃３の内容
    private void WorkAtk03()
    {
        timerAtk += Time.deltaTime;

        if (numActAtk == 0)
        {
            numActAtk = 1;
            animator.SetInteger(AnmTrg.AtkInt, stsAtk03.AtkInt);
            animator.SetTrigger(AnmTrg.AtkTrigger);
            objWStdRun.WorkStdRun(0);
            Instantiate(seBell, transform.parent);
            SetBar(true);
        }
        else if (timerAtk >= stsAtk03.TimeEfcSet)
        {
            if (aiNum <= 3)
            {
                GameObject uni = Instantiate(efcUni, transform.parent);
                uni.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                uni.GetComponent<Rigidbody2D>().velocity = GetV(SPEED_UNI);
            }
            else if (aiNum == 4)
            {
                GameObject uni = Instantiate(efcUni, transform.parent);
                uni.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                uni.GetComponent<Rigidbody2D>().velocity = GetV(SPEED_UNI);

                // Phase 4 fires one aimed shot plus a ring that takes every 90th entry of the
                // round table. Phase 5 and later fire a denser ring every 8th entry at speed 2.
                // Each ring shot gets a lower sorting order, so later shots draw behind earlier
                // ones.
                for (int i = 0; i < World.NUM_TABLE_ROUND; i += 90)
                {
                    uni = Instantiate(efcUni, transform.parent);
                    uni.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                    Vector2 vr = GetPosRound(i);
                    uni.GetComponent<Rigidbody2D>().velocity = new Vector2(vr.x * SPEED_UNI, vr.y * SPEED_UNI);
                    uni.GetComponent<SpriteRenderer>().sortingOrder = -1 - i;
                }
            }
            else
            {
                for (int i = 0; i < World.NUM_TABLE_ROUND; i += 8)
                {
                    GameObject uni = Instantiate(efcUni, transform.parent);
                    uni.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                    Vector2 vr = GetPosRound(i);
                    float sp = SPEED_UNI - 1.0f;
                    uni.GetComponent<Rigidbody2D>().velocity = new Vector2(vr.x * sp, vr.y * sp);
                    uni.GetComponent<SpriteRenderer>().sortingOrder = -1 - i;
                }
            }

            SetTimeWaitAtkAft();
            SetBar(false);
        }
    }

    //速度取得
    private Vector2 GetV(float speed)
    {
        Vector2 v = Vector2.zero;
        Vector2 tarP;

        if (scPLSeek.ChackUseAyu())
        {
            tarP = scPLSeek.GetAyuPos();
        }
        else
        {
            tarP = tfPL.position;
        }

        // This normalises the offset to the Ayu position when ChackUseAyu is true, and to the
        // player otherwise, then scales it. For example, an offset of (3, 4) at speed 3 gives
        // (1.8, 2.4).
        float dis = Mathf.Sqrt(
            (tarP.x - transform.position.x) * (tarP.x - transform.position.x) +
            (tarP.y - transform.position.y) * (tarP.y - transform.position.y));

        v.x = (tarP.x - transform.position.x) / dis * speed;
        v.y = (tarP.y - transform.position.y) / dis * speed;

        return v;
    }

    /// <summary>
    /// A negative angle is clamped to 0, and a larger one is wrapped by subtracting the table size.
    /// With a table size of N, angle N + 5 reads entry 5.
    /// </summary>
    public static Vector2 GetPosRound(int angle)
    {
        if (angle < 0) angle = 0;
        while (angle >= World.NUM_TABLE_ROUND) angle -= World.NUM_TABLE_ROUND;
        return new Vector2(World.TableRound[angle].x, World.TableRound[angle].y);
    }

    //攻撃後の待ち時間を設定
    private void SetTimeWaitAtkAft()
    {
        // This must run while moveKind still holds the finishing attack, because the pause depends
        // on it. Atk1 waits 1.8 - 0.3 × aiNum (1.5 s in phase 1, 0.3 s in phase 5). Atk2 waits
        // 1.75 - 0.25 × aiNum (1.25 s in phase 2, 0.5 s in phase 5).
        if (moveKind == eMoveKind.Atk1)
        {
            timerWait = 1.8f - (aiNum * 0.3f);
        }
        else if (moveKind == eMoveKind.Atk2)
        {
            timerWait = 1.75f - (aiNum * 0.25f);
        }
        else if (moveKind == eMoveKind.Atk3)
        {
            if (aiNum <= 3) timerWait = 0.5f;
            else if (aiNum == 4) timerWait = 1.0f;
            else timerWait = 2.0f;
        }
        // Wait holds until Update counts timerWait down to 0 and turns it back into None.
        moveKind = eMoveKind.Wait;
    }

    private void WorkEnmAI01()
    {

        if (moveKind == eMoveKind.None)
        {
            MyOrientedPlayer();
            timerWait = 0;
            SetAtk(eMoveKind.Atk1);
        }
    }

    private void WorkEnmAI02()
    {
        // It decides only when idle. A roll of 0–99 splits into bands of 30, 30, 30 and 10, and
        // inside each band the player's distance, the ObjPLSeek checks and recent repeats pick the
        // move.
        if (moveKind == eMoveKind.None)
        {
            MyOrientedPlayer();
            Vector2 dP = scPLSeek.GetPLDist(true);
            int rnd = Random.Range(0, 100);

            if (rnd < 30)
            {
                // SetAtk may be called again below. The last call decides, because each call
                // overwrites nowSetAtk.
                SetAtk(eMoveKind.Atk1);
                if (dP.x > World.SIZE_HALFMAP)
                {
                    SetAtk(eMoveKind.Atk3);
                }
                else if (oldMove == eMoveKind.Atk1 && countSameAtk >= 1)
                {
                    SetAtk(eMoveKind.Atk2);
                }
            }
            else if (rnd < 60)
            {
                if (scPLSeek.CheckCTW(transform.position.x) || (oldMove == eMoveKind.Atk2 && countSameAtk >= 1))
                {
                    SetAtk(eMoveKind.Atk1);
                }
                else
                {
                    SetAtk(eMoveKind.Atk2);
                }
            }
            else if (rnd < 90)
            {
                if (scPLSeek.CheckOOO(transform.position.x))
                {
                    SetAtk(eMoveKind.Atk2);
                }
                else if ((dP.x < 1f && dP.y < 1f) || (oldMove == eMoveKind.Atk3 && countSameAtk >= 1))
                {
                    SetAtk(eMoveKind.Atk1);
                }
                else
                {
                    SetAtk(eMoveKind.Atk3);
                }
            }
            else
            {
                // A pause is never chosen twice in a row. After a Wait, this band picks Atk3
                // instead.
                if (oldMove == eMoveKind.Wait)
                {
                    SetAtk(eMoveKind.Atk3);
                }
                else
                {
                    timerWait = 0.2f;
                    SetAtk(eMoveKind.Wait);
                }
            }

            // countSameAtk counts repeats of the same choice; an attack choice (moveKind Run) is
            // recorded as the attack chosen, nowSetAtk, and a pause as Wait.
            if (oldMove == (moveKind == eMoveKind.Run ? nowSetAtk : moveKind)) countSameAtk++;
            else countSameAtk = 0;
            oldMove = (moveKind == eMoveKind.Run) ? nowSetAtk : moveKind;

            if (moveKind != eMoveKind.Wait)
            {
                // This is a random limit of 1 to 3 seconds on approaching before the AI picks
                // again.
                timerNext = Random.Range(1f, 3f);
            }
        }
    }

    /// <summary>
    /// Attack kinds do not start at once. They are stored, their stage and timer are reset, and the
    /// boss runs toward the player until CheckGoAtk fires. Any other kind is applied directly.
    /// </summary>
    private void SetAtk(eMoveKind kind)
    {
        if (kind == eMoveKind.Atk1 || kind == eMoveKind.Atk2 || kind == eMoveKind.Atk3)
        {
            nowSetAtk = kind;
            numActAtk = 0;
            timerAtk = 0;
            moveKind = eMoveKind.Run;
        }
        else moveKind = kind;
    }

    //当たり判定後に、プレイヤーに向かって突進するか調べる
    private bool CheckGoAtk()
    {
        bool flag = false;

        if (nowSetAtk == eMoveKind.Atk1)
        {
            // In phase 1, Atk1 checks a height of only 1 instead of 2.5, so the player must be
            // closer to level for the attack to start.
            if (aiNum == 1)
            {
                if (scPLSeek.CheckPlayerFind(new Vector2(stsAtk01.Range.x, 1f), true))
                {
                    flag = true;
                }
            }
            else
            {
                if (scPLSeek.CheckPlayerFind(stsAtk01.Range, true))
                {
                    flag = true;
                }
            }
        }
        else if (nowSetAtk == eMoveKind.Atk2)
        {
            if (scPLSeek.CheckPlayerFind(stsAtk02.Range, true))
            {
                flag = true;
            }
        }
        else if (nowSetAtk == eMoveKind.Atk3)
        {
            if (scPLSeek.CheckPlayerFind(stsAtk03.Range, true))
            {
                flag = true;
            }
        }

        if (flag) moveKind = nowSetAtk;

        return flag;
    }

    //羽解除
    private void SetRev()
    {
        // This ends HaiMode and shows the child again. The barrier is raised here and stays up
        // through the 1-second wait and the next approach, until the next attack finishes.
        animator.SetTrigger(AnmTrg.EndTrigger);
        goHaigorei.SetActive(true);

        scEfcDown.ClearFlag();

        SetBar(true);
        timerWait = 1.0f;
        moveKind = eMoveKind.Wait;

        // The walls close in after the hits that produce phases 3 and 5. CheckHit moves them back
        // out on the next landed hit.
        if (aiNum == 3 || aiNum == 5)
        {
            scWallR.SetMoveWall(true);
            scWallL.SetMoveWall(true);
            Instantiate(seMotor, transform.parent);
        }
    }

    //ダメージをうけたときの処理
    private void CheckHit()
    {
        // The hit flag is consumed whether or not damage lands, so each hit is handled once.
        if (scEfcDown.FlagDown)
        {
            scEfcDown.ClearFlag();

            // While the barrier is up, a hit only shows an effect and a brief hit stop. aiNum and
            // the state stay unchanged.
            if (flagBar)
            {
                GameObject g = Instantiate(efcBarrier,transform.parent);
                g.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                GetComponent<ObjHitStop>().SetHitStop(0.15f);
                return;
            }

            Instantiate(seDmg, transform.parent);
            scObjShake.DamegeShake(ObjShake.Impacts.mid);
            Instantiate(goEfcDnf, transform.parent).GetComponent<EfcDnfProc>().Init(transform.position);
            objWStdRun.WorkStdRun(0);
            // This is checked before the increment, so the walls withdraw when leaving phase 3 or
            // 5, which pairs with SetRev closing them on entry.
            if (aiNum == 3 || aiNum == 5)
            {
                scWallR.SetMoveWall(false);
                scWallL.SetMoveWall(false);
            }
            aiNum++;

            // The fifth landed hit (aiNum 5 to 6) switches the music, spawns the goal object at
            // (0, -1.2) and destroys this boss at once. The return matters, because nothing after
            // it may touch the destroyed object.
            if (aiNum == 6)
            {
                GameProc gSc = GameObject.FindGameObjectWithTag(NameTag.GameController).GetComponent<GameProc>();
                gSc.StartBGMNormal(GameInfo.SNum.Stage4);
                GameObject goG = Instantiate(Sheep,transform.parent);
                goG.transform.position = new Vector3(0f, -1.2f, 0f);
                gSc.SetGoGoal(goG);
                DestroyImmediate(gameObject);
                return;
            }

            GetComponent<ObjHitStop>().SetHitStop(0.15f);
            animator.SetTrigger(AnmTrg.DmgTrigger);

            goHaigorei.SetActive(false);

            //マーカー
            float waitTime = 1 + (aiNum * 2);
            float radius = 2.8f  + aiNum * 0.05f;
            GameObject goG2 = Instantiate(efcTtrOpt, transform.parent);
            goG2.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            goG2.GetComponent<EfcTtrOptCtrl>().Init(waitTime, radius);

            timerWait = EfcTtrOptCtrl.TIME_PREATK + waitTime;
            moveKind = eMoveKind.HaiMode;
        }
    }

    private void MyOrientedPlayer()
    {
        scPLSeek.OrientedPlayer(true);

        // The animator's LeftFlag is read before and after facing the player. A change flips the
        // child so it mirrors with the boss.
        bool nowLeftFlag = animator.GetBool(AnmTrg.LeftFlag);
        if (nowLeftFlag != oldLeftFlag)
        {
            objDataHai.SetTurn();
            oldLeftFlag = nowLeftFlag;
        }
    }

    private void SetBar(bool flag)
    {
        flagBar = flag;

        // The child's animator shows the barrier with AprTrigger and removes it with EndTrigger.
        Animator haiAni = goHaigorei.GetComponent<Animator>();
        if (flag) haiAni.SetTrigger(AnmTrg.AprTrigger);
        else haiAni.SetTrigger(AnmTrg.EndTrigger);

    }

}
