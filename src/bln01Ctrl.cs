using UnityEngine;

/// <summary>
/// ビフィズス菌の制御
/// 20211021 新規作成
/// </summary>
public class bln01Ctrl : MonoBehaviour
{
    //エフェクトの参照
    public GameObject goEfcDnf;

    //効果音の参照
    public GameObject seBlnDmg;

    //アニメーターの参照
    private Animator animator;

    //削除フラグ
    private bool flagDel = false;

    //dmgアニメーションタイマー
    private static readonly float TIME_ANM_DMG = 0.217f;
    private float timerDel = TIME_ANM_DMG;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        //削除
        if (flagDel)
        {
            // The countdown starts only after a hit. The 0.217 s gives the damage animation time
            // to play before removal.
            timerDel -= Time.deltaTime;
            if(timerDel < 0f)
            {
                DestroyImmediate(this.gameObject);
            }
        }
    }

    /// <summary>
    /// 衝突検出メソッド(相手の攻撃)
    /// </summary>
    /// <param name="other">衝突してきた相手の情報</param>
    private void OnTriggerEnter2D(Collider2D other)
    {
        //自分の球への体当たり
        if ((other.tag == NameTag.Efc) || (other.tag == NameTag.FH) || (other.tag == NameTag.Player) || (other.tag == NameTag.Enemy))
        {
            //削除フラグオン
            flagDel = true;

            //dmg演出
            animator.SetTrigger(AnmTrg.DmgTrigger);

            //エフェクトを出す
            GameObject goEfc = Instantiate(goEfcDnf, this.transform.parent);
            // The effect and sound are parented to this object's parent, so they outlive this
            // object's removal.
            EfcDnfProc scEfc = goEfc.GetComponent<EfcDnfProc>();
            scEfc.Init(this.transform.position);

            //エフェクターの名前で 命中音を鳴らす判定
            if(other.tag == NameTag.Efc)
            {
                // Only effect-tagged objects carrying ObjEfc named "czh01Efc" get the hit sound.
                ObjEfc scObjEfc = other.gameObject.GetComponent<ObjEfc>();
                if(scObjEfc != null)
                {
                    //招来の核の球のみ
                    if(scObjEfc.GetName() == "czh01Efc")
                    {
                        scObjEfc.SetHitSE(this.transform.parent);
                    }
                }
            }

            //効果音の再生
            Instantiate(seBlnDmg, this.transform.parent);
        }
    }
}
