/*
 * Runs a boss fight of five states that ends by leaving a Sheep as the goal. Start builds the
 * arena: a pocket container, a signboard, a backdrop, three blocks and five blk01_Non_Obj objects
 * inside the pocket. In Stt1, Stt2, Stt3 and Stt5 a state advances when a spawned heart object is
 * gone. Each stage uses countStt as its step counter, countMlt as an index into a spawn list and
 * timerWait as the spawn interval. Hazards go under objPocket so that ClearPocket can sweep them
 * between stages.
 */
using System.Collections.Generic;
using UnityEngine;

public class nonBCtrl : MonoBehaviour {

    /// <summary>
    /// Stt1 waits for the first heart, Stt2 sends ika02 waves, Stt3 fires single lasers, Stt4 runs
    /// a fast laser sweep and Stt5 holds the last heart.
    /// </summary>
    private enum eState {
        Stt1,
        Stt2,
        Stt3,
        Stt4,
        Stt5,
        Dst
    }

    /// <summary>
    /// Short delay after a heart is lost before spawns resume in Stt2, or before the blocks are
    /// removed in Stt3.
    /// </summary>
    private static readonly float TIME_WAIT_NEXTSTT_ST = 0.2f;
    /// <summary>
    /// Longer post-hit delay used in Stt3 and before the first step of Stt5.
    /// </summary>
    private static readonly float TIME_WAIT_NEXTSTT = 2f;
    /// <summary>
    /// Seconds from a hit until the next heart appears.
    /// </summary>
    private static readonly float TIME_WAIT_NEXTHT = 4f;
    /// <summary>
    /// Spawn heights for ika02, used from top to bottom, one per second.
    /// </summary>
    private static readonly List<float> listIkaPosY = new List<float>() {
        1.5f, 0.5f, -0.5f, -1.5f, -2.5f
    };
    /// <summary>
    /// Stt3 laser x positions: the even values from 6 down to -6, then the odd values from -7 up to
    /// 7, one laser per second.
    /// </summary>
    private static readonly List<float> listLsrPosX = new List<float>() {
        6f, // A
        4f, // B2
        2f, // E
        0f, // F
        -2f, // G
        -4f, // H
        -6f, // I
        -7f, // a
        -5f, // b
        -3f, // c
        -1f, // d
        1f, // e
        3f, // f
        5f, // g
        7f  // h
    };
    /// <summary>
    /// Stt4 sequence: the first 15 entries step from 7 down to -7, and the other 13 work back
    /// toward 7.
    /// </summary>
    private static readonly List<float> listLsrPosX2 = new List<float>() {
        7f, // A
        6f, // B2
        5f, // E
        4f, // F
        3f, // G
        2f, // H
        1f, // I
        0f, // J
        -1f, // K
        -2f, // L
        -3f, // M
        -4f, // N
        -5f, // O2
        -6f, // P
        -7f, // Q
        -6f, // Q
        -5f, // Q
        -7f,   // Q
        -2f,   // Q
        -1f,   // Q
        0f,   // Q
        1f,   // Q
        2f,    // Q
        3f,    // Q
        4f,    // Q
        5f,    // Q
        6f,    // Q
        7f    // Q
    };
    /// <summary>
    /// Index where the first half of listLsrPosX2 ends; WorkEnmAI4th spawns an extra efcLsrH there.
    /// </summary>
    private static readonly int MAX_LIST_LSRPOSX2_HF = 15;

    public GameObject bkBDSheep;
    public GameObject obj_board;
    public GameObject goHeart;
    public GameObject goEfcDnf;
    public GameObject Sheep;
    public GameObject goPocket;
    public GameObject blk01_X7;
    public GameObject blk01_Non_Obj;

    public GameObject ika02;

    public GameObject efcLsr;
    public GameObject efcLsrH;
    public GameObject bk03_gt_L;
    public GameObject bk03_gt_R;
    public GameObject nonBWall;

    private GameProc scGameProc;
    private ObjShake scObjShake;
    private Animator animator;
    private ObjPLSeek scObjPLSeek;
    private ObjHitStop scHitStop;

    // 動的生成
    private GameObject objPocket;
    /// <summary>
    /// Created in Start; the stage that retires each one destroys it.
    /// </summary>
    private GameObject objBkBDSheep;
    private GameObject objHeart;
    private GameObject objBoard;
    private GameObject objBlk01_X7_B;
    private GameObject objBlk01_X7_L;
    private GameObject objBlk01_X7_R;

    private eState state;
    /// <summary>
    /// Step counter within the current state, reset to 0 on every state change.
    /// </summary>
    private int countStt; // 各State内処理
    /// <summary>
    /// Index into the current spawn list; it wraps to 0 at the end of the list.
    /// </summary>
    private int countMlt;// 各State内計算回数
    private float timerWait;
    /// <summary>
    /// Countdown to the next heart.
    /// </summary>
    private float timerWaitNHT;

    // Use this for initialization
    void Start () {
        scGameProc = GameObject.FindGameObjectWithTag(NameTag.GameController).GetComponent<GameProc>();
        scObjShake = Camera.main.GetComponent<ObjShake>();
        animator = GetComponent<Animator>();
        scObjPLSeek = GetComponent<ObjPLSeek>();
        scHitStop = GetComponent<ObjHitStop>();

        // The pocket is parented to this object's parent, not to this object, so its children
        // outlive DestroyImmediate(gameObject) in WorkEnmAI5th.
        objPocket = Instantiate(goPocket, transform.parent);
        objBkBDSheep = Instantiate(bkBDSheep, transform.parent);
        objHeart = Instantiate(goHeart, transform.parent);
        objBoard = Instantiate(obj_board, transform.parent);
        objBoard.transform.position = new Vector3(-3f, -1.8f, 0f);
        // One block lies across the top at y 3.5 and two stand turned 90° at x ±1.5; WorkEnmAI3rd
        // removes all three.
        objBlk01_X7_B = Instantiate(blk01_X7, transform.parent);
        objBlk01_X7_B.transform.position = new Vector3(0f, 3.5f, 0f);
        objBlk01_X7_L = Instantiate(blk01_X7, transform.parent);
        objBlk01_X7_L.transform.position = new Vector3(-1.5f, 5f, 0f);
        objBlk01_X7_L.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
        objBlk01_X7_R = Instantiate(blk01_X7, transform.parent);
        objBlk01_X7_R.transform.position = new Vector3(1.5f, 5f, 0f);
        objBlk01_X7_R.transform.rotation = Quaternion.Euler(0f, 0f, 90f);

        // Five blocks on a diagonal from (5, -2.5) to (-1, 1.5), 1.5 apart in x and 1 in y; being
        // in the pocket, they go in the Stt1 → Stt2 clear.
        Instantiate(blk01_Non_Obj, objPocket.transform).transform.position = new Vector3(5f, -2.5f, 0f);
        Instantiate(blk01_Non_Obj, objPocket.transform).transform.position = new Vector3(3.5f, -1.5f, 0f);
        Instantiate(blk01_Non_Obj, objPocket.transform).transform.position = new Vector3(2f, -0.5f, 0f);
        Instantiate(blk01_Non_Obj, objPocket.transform).transform.position = new Vector3(0.5f, 0.5f, 0f);
        Instantiate(blk01_Non_Obj, objPocket.transform).transform.position = new Vector3(-1f, 1.5f, 0f);

        animator.SetInteger(AnmTrg.EvtInt, 0);
        animator.SetTrigger(AnmTrg.EvtTrigger);
    }

    // Update is called once per frame
    void Update () {
        // Both timers only count down in the Game state, so every wait freezes outside it.
        if (GameInfo.State == GameInfo.States.Game) {
            WorkEnmAI();
            if(timerWait > 0) {
                timerWait -= Time.deltaTime;
            }
            if (timerWaitNHT > 0) {
                timerWaitNHT -= Time.deltaTime;
            }
        }
    }

    private void WorkEnmAI() {
        if (state == eState.Stt1) {
            // Unity compares a destroyed object equal to null, so this fires once the first heart
            // has been destroyed.
            if (objHeart == null) {
                state = eState.Stt2;
                animator.SetTrigger(AnmTrg.DmgTrigger);
                Instantiate(goEfcDnf, transform.parent).GetComponent<EfcDnfProc>().Init(new Vector3(objBkBDSheep.transform.position.x, objBkBDSheep.transform.position.y, objBkBDSheep.transform.position.z));
                DestroyImmediate(objBkBDSheep);
                objBoard.GetComponent<ObjMsgCtrl>().ClearMsg();
                DestroyImmediate(objBoard);
                ClearPocket();
                scHitStop.SetHitStop(0.15f);
                scObjShake.DamegeShake(ObjShake.Impacts.mid);
                // Gives a 0.2 s lead-in before the first ika02 and 4 s before the next heart.
                timerWait = TIME_WAIT_NEXTSTT_ST;
                timerWaitNHT = TIME_WAIT_NEXTHT;
                countStt = 0;
                scGameProc.StartBGM(BGMPlayerCtrl.Bgms.MiracleMAXDaekness);
            }
        } else if (state == eState.Stt2) {
            WorkEnmAI2nd();
        } else if (state == eState.Stt3) {
            WorkEnmAI3rd();
        } else if (state == eState.Stt4) {
            WorkEnmAI4th();
        } else if (state == eState.Stt5) {
            WorkEnmAI5th();
        }
    }

    private void WorkEnmAI2nd() {
        bool flag = false;
        if (countStt == 0) { // 大きな剣出現待機
            if (timerWait <= 0) {
                countStt++;
            }
        } else if (countStt == 1 || countStt == 3) { // 発声待機
            if (timerWaitNHT <= 0) {
                objHeart = Instantiate(goHeart, transform.parent);
                countStt++;
            }
        } else if (objHeart == null) { // 被弾
            animator.SetTrigger(AnmTrg.DmgTrigger);
            ClearPocket();
            scHitStop.SetHitStop(0.15f);
            scObjShake.DamegeShake(ObjShake.Impacts.mid);
            timerWait = TIME_WAIT_NEXTSTT_ST;
            timerWaitNHT = TIME_WAIT_NEXTHT;
            // Only the second heart of this stage, lost at step 4, ends it; losing the first moves
            // to step 3, which switches the spawn side.
            if (countStt == 4) { // 発声終わりの被弾
                flag = true;
            }
            countStt++;
            // Restarts the wave from the top height.
            countMlt = 0;
        }
        if (flag) {
            state = eState.Stt3;
            countStt = 0;
            countMlt = 0;
        } else {
            // One ika02 per second after the lead-in, including during the heart waits. Example:
            // at step 1 dirLR is 1, so the first spawns at (7, 1.5) moving left at 1 unit/s; at
            // steps 3 and 4 they come from x = -7 moving right.
            if (countStt > 0 && timerWait <= 0) {
                int dirLR = 1;
                if (countStt == 3 || countStt == 4) {
                    dirLR = -1;
                }
                GameObject goIka = Instantiate(ika02, objPocket.transform);
                goIka.transform.position = new Vector3(7f * dirLR, listIkaPosY[countMlt], transform.position.z);
                goIka.GetComponent<Rigidbody2D>().velocity = new Vector3(-1f * dirLR, 0, 0);
                countMlt++;
                if (countMlt >= listIkaPosY.Count) {
                    countMlt = 0;
                }
                timerWait = 1f;
            }
        }
    }

    private void WorkEnmAI3rd() {
        bool flag = false;
        // Waits the 0.2 s set by the last Stt2 hit, then removes the three blocks.
        if (countStt == 0) { // ブロック退場
            if (timerWait <= 0) {
                DestroyImmediate(objBlk01_X7_B);
                DestroyImmediate(objBlk01_X7_L);
                DestroyImmediate(objBlk01_X7_R);
                countStt++;
            }
        } else if (countStt == 1 || countStt == 3) { // 発声待機
            if (timerWaitNHT <= 0) {
                objHeart = Instantiate(goHeart, transform.parent);
                countStt++;
            }
        } else if (objHeart == null) { // 被弾
            animator.SetTrigger(AnmTrg.DmgTrigger);
            scHitStop.SetHitStop(0.15f);
            scObjShake.DamegeShake(ObjShake.Impacts.mid);
            timerWait = TIME_WAIT_NEXTSTT;
            timerWaitNHT = TIME_WAIT_NEXTHT;
            // The pocket is cleared before the efcLsrH below is added, so that effect stays into
            // Stt4.
            if (countStt == 4) { // 発声終わりの被弾
                ClearPocket();
                flag = true;
            }
            countStt++;
            Instantiate(efcLsrH, objPocket.transform).transform.position = new Vector3(transform.position.x, transform.position.y + 2f, transform.position.z);
        }
        if (flag) {
            state = eState.Stt4;
            countStt = 0;
            countMlt = 0;
            // Added to the 2 s set above, giving 3.5 s before Stt4 starts.
            timerWait += 1.5f;
        } else {
            // countMlt is not reset on hits in this stage, so the laser sequence carries on across
            // both hearts, pausing 2 s after each hit.
            if (countStt > 0 && timerWait <= 0) {
                Instantiate(efcLsr, objPocket.transform).transform.position = new Vector3(listLsrPosX[countMlt], 0f, 0f);
                countMlt++;
                if (countMlt >= listLsrPosX.Count) {
                    countMlt = 0;
                }
                timerWait = 1f;
            }
        }
    }

    private void WorkEnmAI4th() {
        bool flag = false;
        // After the 3.5 s delay, starts the attack animation and adds both gates to the pocket;
        // since timerWait is still at or below 0, the first laser fires on the next frame.
        if (countStt== 0) {
            if (timerWait <= 0) {
                countStt++;
                animator.SetInteger(AnmTrg.AtkInt, 0);
                animator.SetTrigger(AnmTrg.AtkTrigger);
                Instantiate(bk03_gt_L, objPocket.transform);
                Instantiate(bk03_gt_R, objPocket.transform);
            }
        } else if (timerWait <= 0) {
            Instantiate(efcLsr, objPocket.transform).transform.position = new Vector3(listLsrPosX2[countMlt], 0f, 0f);
            countMlt++;
            if (countMlt >= listLsrPosX2.Count) {
                countMlt = 0;
                flag = true;
            } else if (countMlt == MAX_LIST_LSRPOSX2_HF) {
                Instantiate(efcLsrH, objPocket.transform).transform.position = new Vector3(transform.position.x, transform.position.y - 3f, transform.position.z);
            }
            timerWait = 0.5f;
        }

        if (flag) {
            state = eState.Stt5;
            animator.SetTrigger(AnmTrg.EndTrigger);
            // Sweep hazards are cleared before the next stage's objects are added; the walls go
            // under the parent, so later ClearPocket calls leave them in place.
            ClearPocket();
            countStt = 0;

            // stg3用設定
            nonBWallCtrl scNonBWallR = Instantiate(nonBWall, transform.parent).GetComponent<nonBWallCtrl>();
            scNonBWallR.Init(false);
            nonBWallCtrl scNonBWallL = Instantiate(nonBWall, transform.parent).GetComponent<nonBWallCtrl>();
            scNonBWallL.Init(true);
            scNonBWallR.SetMoveWall(true);
            scNonBWallL.SetMoveWall(true);
            Instantiate(efcLsrH, objPocket.transform).transform.position = new Vector3(transform.position.x, transform.position.y + 2f, transform.position.z);

            timerWait = TIME_WAIT_NEXTSTT;
        }
    }

    private void WorkEnmAI5th() {
        if (countStt == 0) { // pre wait
            if(timerWait <= 0) {
                countStt++;
                // timerWaitNHT is set here, so the last heart appears 4 s after this step.
                Instantiate(efcLsrH, objPocket.transform).transform.position = new Vector3(transform.position.x, transform.position.y - 3f, transform.position.z);
                timerWaitNHT = TIME_WAIT_NEXTHT;
            }
        } else if (countStt == 1) { // pre wait
            if (timerWaitNHT <= 0) {
                objHeart = Instantiate(goHeart, transform.parent);
                countStt++;
                Instantiate(efcLsrH, objPocket.transform).transform.position = new Vector3(transform.position.x, transform.position.y + 2f, transform.position.z);
            }
        } else if (objHeart == null) { // 被弾
            scObjShake.DamegeShake(ObjShake.Impacts.mid);
            Instantiate(goEfcDnf, transform.parent).GetComponent<EfcDnfProc>().Init(transform.position);

            ClearPocket();
            Instantiate(efcLsr, objPocket.transform).transform.position = new Vector3(0f, 0f, 0f);
            GameObject goSheep = Instantiate(Sheep, transform.parent);
            goSheep.transform.position = new Vector3(0f, -0.9f, 0f);
            GameObject.FindGameObjectWithTag(NameTag.GameController).GetComponent<GameProc>().SetGoGoal(goSheep);
            DestroyImmediate(gameObject);
        }
    }

    private void ClearPocket() {
        // childCount is read once and child 0 is destroyed each pass; DestroyImmediate removes it
        // at once, so the next child moves to index 0, where GetChild(i) would skip children as
        // the list shrinks.
        int pocketCnt = objPocket.transform.childCount;
        for (int i = 0; i < pocketCnt; i++) {
            DestroyImmediate(objPocket.transform.GetChild(0).gameObject);
        }
    }
}
