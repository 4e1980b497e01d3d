/*
 * Makes a bounce surface that works only in stage 6, area 9. When an allowed object enters its 2D
 * trigger, the object is knocked upward and a sound-effect prefab is spawned. Start decides once
 * whether the surface is active, OnTriggerEnter2D filters which objects count, and workHitFlip
 * applies the bounce.
 */
using UnityEngine;

public class EfcMtrEx : MonoBehaviour
{
    private static readonly float VEL_Y = 7.0f;

    public GameObject seKakin01;
    public GameObject seKakin02;
    
    /// <summary>
    /// Stays false everywhere except stage 6 area 9, so elsewhere the trigger does nothing.
    /// </summary>
    bool flagON;

    //------------------------------------------------------------------------
    // Start is called before the first frame update
    void Start()
    {
        if (GameInfo.StageNum == GameInfo.SNum.Stage6 && GameInfo.AreaNum == 9)
        {
            flagON = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //------------------------------------------------------------------------
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (flagON)
        {
            bool flagOK = false;

            // Only Efc-tagged objects pass. Those with ObjEfc must be an AtkE or AtkE_penet kind,
            // and those without ObjEfc pass only when they carry ObjDangerIsTri.
            if (other.gameObject.tag == NameTag.Efc)
            {
                ObjEfc scOE = other.gameObject.GetComponent<ObjEfc>();
                if (scOE != null)
                {
                    ObjEfc.eKind kindEfc = scOE.GetKind();
                    if (kindEfc == ObjEfc.eKind.AtkE || kindEfc == ObjEfc.eKind.AtkE_penet)
                    {
                        flagOK = true;
                    }
                }else{
                    ObjDangerIsTri scOIT = other.gameObject.GetComponent<ObjDangerIsTri>();
                    if(scOIT != null){ flagOK = true; }
                }
            }

            if(flagOK){ workHitFlip(other.gameObject); }
        }
    }
    private void workHitFlip(GameObject tgtGo)
    {
        Rigidbody2D rigT2 = tgtGo.GetComponent<Rigidbody2D>();
        // Objects without a Rigidbody2D pass the filter but get neither a bounce nor a sound.
        if(rigT2 != null)
        {
            FlipDCtrl.eRefrec eRef = FlipDCtrl.eRefrec.none;
            if (tgtGo.GetComponent<ObjEfc>() != null)
            {
                eRef = FlipDCtrl.eRefrec.efc;
                // クロスなら特殊処理
                efcBCross scBCross = tgtGo.GetComponent<efcBCross>();
                if (scBCross != null)
                {
                    scBCross.FlagFlipDC = true;
                }
            }else{
                eRef = FlipDCtrl.eRefrec.danger;
            }
            // Keeps 80% of the horizontal speed and replaces the vertical speed with VEL_Y; for
            // example (5, -3) becomes (4, 7).
            rigT2.velocity = new Vector2(rigT2.velocity.x * 0.8f, VEL_Y);

            // Effects get seKakin02 and danger objects get seKakin01, both spawned under this
            // object's parent.
            if (eRef == FlipDCtrl.eRefrec.efc)
            {
                Instantiate(seKakin02, transform.parent);
            }else if(eRef == FlipDCtrl.eRefrec.danger){
                Instantiate(seKakin01, transform.parent);
            }
        }
    }
}
