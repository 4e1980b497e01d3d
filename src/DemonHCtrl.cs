/*
 * On its first trigger contact with a player-tagged collider, this item moves itself just above
 * the player's position and becomes a child of the player's transform. It then plays a sound and
 * changes the background music through the game controller, and starts the pickup animation on two
 * FlipDCtrl objects. During play, Update stops the item from showing mirrored.
 */
using UnityEngine;

/// <summary>
/// DEの角制御
/// 2021/11/02
/// </summary>
public class DemonHCtrl : MonoBehaviour
{
    //取ったことのエフェクト
    public GameObject goFlipL;
    public GameObject goFlipR;
    private FlipDCtrl scFlipL;
    private FlipDCtrl scFlipR;

    //演算変数
    private bool flagGet = false;

    //プレイヤー座標用
    private ObjPLSeek objPLSeek;

    //ゲームプロック
    private GameProc scGameProc = null;

    //Kを少し高く載せる量
    private float POS_ADD_Y = 0.240f;

    // Start is called before the first frame update
    void Start()
    {
        //ゲームプロック
        scGameProc = GameObject.FindGameObjectWithTag(NameTag.GameController).GetComponent<GameProc>();
        objPLSeek = this.GetComponent<ObjPLSeek>();
        scFlipL = goFlipL.GetComponent <FlipDCtrl>();
        scFlipR = goFlipR.GetComponent<FlipDCtrl>();
    }

    // Update is called once per frame
    void Update()
    {
        if (GameInfo.State == GameInfo.States.Game)
        {
            // After it is parented to a player whose world scale is flipped, lossyScale.x turns
            // negative. Negating the local x cancels that, so the item is not drawn mirrored.
            if(this.transform.lossyScale.x < 0f)
            {
                this.transform.localScale = new Vector2(-this.transform.localScale.x, this.transform.localScale.y);
            }
        }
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
                // The item is placed 0.24 units above the player position returned by ObjPLSeek.
                this.transform.position = new Vector3(pos.x, pos.y + POS_ADD_Y, 0f);
                this.transform.parent = objPLSeek.GetPlayerTF();    //親にする

                scGameProc.PlaySE(SeCtrlForGP.SEs.GetDkE);
                scGameProc.StartBGM(BGMPlayerCtrl.Bgms.MiracleMAXDaekness);

                //アニメーション開始
                scFlipL.SetFlagGet();
                scFlipR.SetFlagGet();
            }
        }
    }
}
