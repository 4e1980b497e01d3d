/*
 * When the up key is pressed during play, this fires projectiles upward from this object's
 * position and parents them under the player's parent transform. Only one tracked shot may be
 * alive at a time. While srotEfc still exists, a press is held for Option.TIME_AFT_KEY_L seconds
 * and retried each frame. The character setting chooses between WorkShot, which fires one shot
 * (three in the mem03Czh memory mode), and WorkShotB, a single faster shot. In that mode WorkShotB
 * also starts a burst of four more shots, which Update fires 0.1 seconds apart.
 */
using UnityEngine;

/// <summary>
/// 招来の核の制御
/// 2021/10/17 新規作成
/// </summary>
public class CzhCtrl : MonoBehaviour
{
    //撃つ球
    public GameObject Efc;
    public GameObject EfcB; //りんご用

    //撃つ時のSE
    public GameObject seShotCzh;
    public GameObject seShotCzh2;  //遺憾用の別SE

    //コピーした時のオブジェクト
    private GameObject srotEfc;

    //飛ばすスピード
    private float speedEfc = 10f;

    //飛ばすスピードB
    private float speedEfcB = 11f;

    //アニメーター
    Animator animator;

    //プレイヤー群
    Transform tfPlayers;

    //Upキー後キャンセル可能時間
    private float timerAftKeyUp = 0f;

    //次の発射までの時間
    private float TIME_NEXTSHOT = 0.1f;
    private float timerNextShot = 0f;

    //5wayモードの最大発射回数
    private int COUNT_MAXSHOT = 5;
    private int countShot = 0;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();

        GameObject goPlayer = GameObject.FindGameObjectWithTag(NameTag.Player);
        if (goPlayer != null)
        {
            // If no player is found, tfPlayers stays null and CheckKeyInput never fires.
            tfPlayers = goPlayer.transform.parent.transform;
        }
    }

    // Update is called once per frame
    void Update()
    {
        //ゲーム進行状態のチェック//
        if (GameInfo.State == GameInfo.States.Game)
        {
            //キー入力を探索
            CheckKeyInput();

            //5way発射中ならば発射を行う
            if (timerNextShot > 0f)
            {
                timerNextShot -= Time.deltaTime;

                //発射する
                if (timerNextShot <= 0f)
                {
                    if(countShot > 0)
                    {
                        // A burst step calls WorkShotB while countShot is still nonzero, so the
                        // burst is not restarted. The first shot sets countShot to 4, and four
                        // more follow, five in all.
                        WorkShotB();
                        countShot--;

                        //5回目未満なら 5wayを継続
                        if (countShot > 0)
                        {
                            // Once countShot reaches 0, the timer is left at or below zero and the
                            // burst ends.
                            timerNextShot = TIME_NEXTSHOT;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// キーボード入力をチェック
    /// </summary>
    private void CheckKeyInput()
    {
        //カーソルOFFコントロール以外 即ちプレイヤーコントロール
        if ((GameInfo.ControlTgt == GameInfo.CTgt.Char) || (GameInfo.ControlTgt == GameInfo.CTgt.FH))
        {
            // A positive timerAftKeyUp lets an earlier press fire once the previous shot is gone,
            // with no new key press.
            if (InfoKey.OnUp || timerAftKeyUp > 0f)
            {
                //プレイヤーが見つからない時は発射しない
                if (tfPlayers == null)
                {
                }
                else
                {
                    // Clearing this means a held press fires at most once; it is set again below
                    // only on a fresh press.
                    timerAftKeyUp = 0f; //ドリフト防止
                                        //球が一つも残っていない時は発射する
                    if (srotEfc == null)
                    {
                        if (Option.Character == Option.eTroubleshooter.ringo)
                        {
                            //単発弾で撃つ
                            WorkShotB();
                        }
                        else
                        {
                            //撃つ
                            WorkShot();
                        }
                    }
                    else
                    {
                        //キーを押した時は一定時間有効
                        if (InfoKey.OnUp)
                        {
                            timerAftKeyUp = Option.TIME_AFT_KEY_L;
                        }
                    }
                }
            }
        }

        //発射後のキャンセル受付可能時間
        if (timerAftKeyUp > 0f)
        {
            timerAftKeyUp -= Time.deltaTime;
        }
    }

    /// <summary>
    /// 球を出す
    /// </summary>
    private void WorkShot()
    {
        //全キャラ共通で1発目を出す
        srotEfc = Instantiate(Efc, tfPlayers);
        // Only this shot is stored in srotEfc, so in 3-way mode only the centre shot holds back
        // the next fire.
        srotEfc.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
        srotEfc.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, speedEfc);
   
        //3wayモードは 追加で2発撃つ
        if (SysData.GetMemory() == MemImgCtrl.EnMem.mem03Czh)
        {
            GameObject srotEfc2 = Instantiate(Efc, tfPlayers);
            // The side shots sit 0.35 units to the right and left and 0.1 units lower, and fly at
            // the same speed.
            srotEfc2.transform.position = new Vector3(this.transform.position.x + 0.35f, this.transform.position.y - 0.1f, this.transform.position.z);
            srotEfc2.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, speedEfc);

            GameObject srotEfc3 = Instantiate(Efc, tfPlayers);
            srotEfc3.transform.position = new Vector3(this.transform.position.x - 0.35f, this.transform.position.y - 0.1f, this.transform.position.z);
            srotEfc3.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, speedEfc);

            //遺憾用の効果音
            Instantiate(seShotCzh2, this.transform);
        }
        else
        {
            //効果音
            Instantiate(seShotCzh, this.transform);
        }

        //スパークモーション
        animator.SetTrigger(AnmTrg.AtkTrigger);
    }

    /// <summary>
    /// 単発弾
    /// </summary>
    private void WorkShotB()
    {
        //球を撃つ
        srotEfc = Instantiate(EfcB, tfPlayers);
        srotEfc.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
        srotEfc.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, speedEfcB);

        //5ways対応
        if (SysData.GetMemory() == MemImgCtrl.EnMem.mem03Czh)
        {
            //5発分の 球とディレイが開始
            if (countShot == 0)
            {
                // This call has already fired one shot, so 5 - 1 = 4 remain. The burst starts only
                // when countShot is 0, so calls made while a burst is counting do not reset it.
                countShot = COUNT_MAXSHOT - 1;  //次回の発射発数の設定
                timerNextShot = TIME_NEXTSHOT;  //次の発射までの遅延
            }
        }

        //効果音を鳴らす
        Instantiate(seShotCzh, this.transform);

        //スパークモーション
        animator.SetTrigger(AnmTrg.AtkTrigger);
    }

}
