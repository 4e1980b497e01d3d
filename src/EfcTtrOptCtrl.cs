/*
 * Drives a charging attacker. After Init it waits, plays a wind-up animation, then turns on
 * goEfcObj and every TIME_ATK seconds launches itself toward the player or an alternate target. A
 * separate overall timer ends the run by spawning goEfcDnf at its position and destroying itself.
 * All timers advance only while GameInfo.State is Game, so a pause freezes the whole sequence.
 */
using UnityEngine;

public class EfcTtrOptCtrl : MonoBehaviour
{
    /// <summary>
    /// The lead-in before the attack phase: 1.0 + 0.483 = 1.483 s.
    /// </summary>
    public static readonly float TIME_PREATK = TIME_INIT + TIME_ANM_PRE;

	private const float TIME_INIT = 1.0f;
    private const float TIME_ANM_PRE = 0.483f;
    private static readonly float TIME_ATK = 2.0f;

    enum eMoveKind{ Wait, Set, Atk }
    eMoveKind moveKind;
    public GameObject goEfcObj;
    public GameObject goEfcDnf;
    public GameObject seBell;

    ObjPLSeek scPLSeek;

    Animator animator;

    float timerAll;
    float timerWait;

    float timerAtk;

    float timeAtk;

    float vSpeed;

    //------------------------------------------------------------------------
    public void Init(float _timeAtk, float _vSpeed)
    {
        // Must be called before the first Update, which uses the animator and ObjPLSeek fetched
        // here.
        timeAtk = _timeAtk;
        vSpeed = _vSpeed;

	    scPLSeek = GetComponent <ObjPLSeek>(); 
        animator = GetComponent<Animator>();
        animator.SetTrigger(AnmTrg.DmgTrigger);
        timerWait = TIME_INIT;

        // The lifetime covers the lead-in plus the attack time; for example, timeAtk 5 gives 6.483
        // s.
        timerAll = _timeAtk + TIME_PREATK;
    }

    // Update is called once per frame
    void Update()
    {     
        if(GameInfo.State == GameInfo.States.Game)
        {  
            if(timerWait > 0.0f)
            {
                timerWait -= Time.deltaTime;
                if(timerWait <= 0.0f)
                {
                    if(moveKind == eMoveKind.Wait)
                    {
                        animator.SetInteger(AnmTrg.AtkInt, 0);
                        animator.SetTrigger(AnmTrg.AtkTrigger);
                        timerWait = TIME_ANM_PRE;
                        moveKind = eMoveKind.Set;                            
                    }else if(moveKind == eMoveKind.Set)
                    {
                        animator.SetInteger(AnmTrg.AtkInt, 1);
                        animator.SetTrigger(AnmTrg.AtkTrigger);
                        goEfcObj.SetActive(true);
                        timerWait = timeAtk;
                        moveKind = eMoveKind.Atk;
                    }
                }
            }

            if(moveKind == eMoveKind.Atk)
            {
                // timerAtk starts at 0, so the first WorkAtk fires on the first Atk frame and then
                // every 2 s. With timeAtk 5 this gives launches at about 1.483, 3.483 and 5.483 s.
                timerAtk -= Time.deltaTime;
                if(timerAtk <= 0.0f)
                {
                    timerAtk = TIME_ATK;

                    WorkAtk();
                }
            }
            
           if(timerAll > 0.0f)
            {
                timerAll -= Time.deltaTime;
                if(timerAll <= 0.0f)
                {

                    Instantiate(goEfcDnf, transform.parent).GetComponent<EfcDnfProc>().Init(transform.position);
                    DestroyImmediate(gameObject);
                }
            }

        }
    }
    
    private void WorkAtk()
    {
        Vector2 tgtPos = Vector2.zero;
        // Targets the position from GetAyuPos when ChackUseAyu is true, and otherwise the player's
        // transform.
        if(scPLSeek.ChackUseAyu())
        {
            tgtPos = scPLSeek.GetAyuPos();
        }else{
            tgtPos = scPLSeek.GetPlayerTF().position;
        }

        float hypotenuse = Mathf.Sqrt(( tgtPos.x - transform.position.x ) * ( tgtPos.x - transform.position.x ) 
                                    + ( tgtPos.y - transform.position.y ) * ( tgtPos.y - transform.position.y ) );

        // Divides the offset by its length and scales by vSpeed, so the launch speed equals
        // vSpeed. For example, an offset of (3, 4) has length 5, and with vSpeed 2 the velocity is
        // (1.2, 1.6).
        float sideAx = (tgtPos.x - transform.position.x) / hypotenuse * vSpeed;
        float sideAy = (tgtPos.y - transform.position.y) / hypotenuse * vSpeed;
        
        GetComponent<Rigidbody2D>().velocity = new Vector2(sideAx, sideAy);
        
        Instantiate(seBell, transform.parent);
    }
}
