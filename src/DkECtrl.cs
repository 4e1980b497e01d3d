using UnityEngine;

/// <summary>
/// ドリフトエナジーファクターの制御
/// 2021/10/17
/// </summary>
public class DkECtrl : MonoBehaviour
{
    //移動速度固定
    private static readonly float SPEED_MAX_DKE = 7f;

    /// <summary>
    /// true:取得済み
    /// </summary>
    private bool flagGet = false;

    /// <summary>
    /// プレイヤー座標用
    /// </summary>
    private ObjPLSeek objPLSeek;

    //ゲームプロック
    private GameProc scGameProc = null;

    //Kを少し高く載せる量
    private float POS_ADD_Y = 0.4f;

    // Start is called before the first frame update
    void Start()
    {
        //ゲームプロック
        scGameProc = GameObject.FindGameObjectWithTag(NameTag.GameController).GetComponent<GameProc>();

        objPLSeek = this.GetComponent<ObjPLSeek>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //衝突判定
    private void OnTriggerEnter2D(Collider2D other)
    {
        //既に取得している時は何もしない
        if (!flagGet)
        {
            //プレイヤー(弱点界渡りもOK)
            if ((other.tag == NameTag.Player) || (other.tag == NameTag.PLEX))
            {
                //取得済みにする
                flagGet = true;

                //プレイヤー位置を取得
                Vector2 pos = objPLSeek.GetPLPos();
                // The object is placed 0.4 above the player with z set to 0, then made a child so
                // it follows.
                this.transform.position = new Vector3(pos.x, pos.y + POS_ADD_Y, 0f);
                this.transform.parent = objPLSeek.GetPlayerTF();    //親にする

                //スピードMax固定
                ObjWStdRun scRun = objPLSeek.GetPlayerTF().gameObject.GetComponent<ObjWStdRun>();
                // A player without ObjWStdRun still gets the pickup, but its speed stays
                // unchanged.
                if (scRun != null)
                {
                    // Only the cap is fixed at 7 and the force is unchanged. Nothing here restores
                    // the previous cap.
                    scRun.SetRunSpeed(SPEED_MAX_DKE);
                }

                scGameProc.PlaySE(SeCtrlForGP.SEs.GetDkE);

                //ドリフトK BGMに変更
                scGameProc.StartBGM(BGMPlayerCtrl.Bgms.CarChase);
            }
        }
    }
}
