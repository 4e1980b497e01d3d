/*
 * This is a pickup coin. On trigger contact with a player-tagged collider it spawns a ring effect,
 * plays a sound through the game controller, shakes the camera for gold coins and marks itself
 * taken. The next Update then records a gold coin pickup in GameInfo and destroys the object. In
 * one memory mode the coin destroys itself at Start. A gold coin already recorded for the current
 * stage and area starts with an animator flag set.
 */
using UnityEngine;

/// <summary>
/// コイン保管の制御
/// 2021/11/14 新規作成
/// </summary>
public class CoinCtrl : MonoBehaviour
{
    //true:銀のコイン
    public bool flagSilver = false;

    //ゲームプロック
    GameProc scGameProc = null;

    //取ったときのパーティクル
    public GameObject goClrRing;

    //コイン演算
    private bool flaginit = false;
    private bool flagGet = false;

    // Start is called before the first frame update
    void Start()
    {
        if(SysData.GetMemory() == MemImgCtrl.EnMem.mem07Bns)
        {
            DestroyImmediate(this.gameObject);
            return;
        }
        scGameProc = GameObject.FindGameObjectWithTag(NameTag.GameController).GetComponent<GameProc>();

        //取得済みのゴールドコインのアニメーション
        if ((flagSilver == false) && SysData.ThisData.Coins[(int)GameInfo.StageNum, GameInfo.AreaNum])
        {
            GetComponent<Animator>().SetBool(AnmTrg.NearFlag, true);
        }

        flaginit = true;
    }

    // Update is called once per frame
    void Update()
    {
        //終了演出
        if (flagGet)
        {
            //ゴールドコイン判定で コインを取得
            if (flagSilver == false)
            {
                GameInfo.SetFlagCoinGet(true);
            }
            DestroyImmediate(this.gameObject);

            return;
        }
    }

    //衝突判定(取った)
    private void OnTriggerEnter2D(Collider2D other)
    {
        // flaginit is set only at the end of Start, so contacts before Start has finished are
        // ignored.
        if (flaginit)
        {
            //プレイヤーに当たる
            if ((other.tag == NameTag.Player) || (other.tag == NameTag.PLEX))
            {
                Instantiate(goClrRing, this.transform.position, Quaternion.identity, this.transform.parent);

                scGameProc?.PlaySE(SeCtrlForGP.SEs.GetCoin);

                if (flagSilver == false)
                {
                    //ゴールドのみ振動
                    Camera.main.gameObject.GetComponent<ObjShake>().DamegeShake(ObjShake.Impacts.low);
                }

                // Recording the pickup and destroying the object wait for the next Update.
                flagGet = true;
            }
        }

    }
}
