/*
 * Fades a target renderer's material between transparent and opaque white while the player is
 * inside this object's 2D trigger. The trigger enter and exit callbacks set flagSet. Update runs a
 * four-state machine that starts a fade when flagSet disagrees with the settled state and moves
 * alpha linearly over timeFade seconds. FlagOut only chooses the starting state, Show instead of
 * Hide, because both worker methods have the same logic.
 */
using UnityEngine;

public class ObjShowCls : MonoBehaviour
{
    public enum States
    {
        Hide,
        FadeIn,
        Show,
        FadeOut,
    }
    public float timeFade;
    public bool FlagOut;
    public GameObject tgtGO;
    private Renderer tgtRend;
    private Color alpha;
    private float timer;

    private bool flagSet;
    private States state;
    private void Start()
    {
        // tgtGO must carry a Renderer; using .material gives this object its own material
        // instance.
        tgtRend = tgtGO.GetComponent<Renderer>();

        // 初期設定。
        if( !FlagOut){
            state = States.Hide;
            tgtRend.material.color = new Color(1f, 1f, 1f, 0f);
        }
        else{
            state = States.Show;
            tgtRend.material.color = new Color(1f, 1f, 1f, 1f);
        }
    }

    private void Update()
    {
        if( !FlagOut){
            WorkFadeIn();
        }
        else{
            WorkFadeOut();
        }
    }

    private void WorkFadeIn()
    {
        // ステート監視
        if( state == States.Hide){  // 隠れている
            // Fades start only from the settled Hide or Show states, so a flagSet change during a
            // fade applies after it ends. Example: leaving mid fade-in finishes the fade to Show,
            // then starts fading out.
            if( flagSet ){          // 表示セット有
                state = States.FadeIn;
                timer = Time.time;
            }
        }
        else if( state == States.Show){  // 見えている
            if( !flagSet ){             // 表示セット無
                state = States.FadeOut;
                timer = Time.time;
            }
        }

        else if( state == States.FadeIn){
            // Example: timeFade 0.5 and 0.25 s elapsed gives alpha 0.5. Alpha is not clamped, so
            // the last frame may write a value above 1 before the state switches.
            alpha.a = (Time.time - timer) / timeFade;
            tgtRend.material.color = new Color(1f, 1f, 1f, alpha.a);

            if(alpha.a >= 1f){
                state = States.Show;
            }
        }
        else if( state == States.FadeOut){
            alpha.a = 1f - ((Time.time - timer) / timeFade);
            tgtRend.material.color = new Color(1f, 1f, 1f, alpha.a);

            if( alpha.a <= 0f){
                state = States.Hide;
            }
        }
    }
    private void WorkFadeOut()
    {
        // ステート監視
        if( state == States.Hide){  // 隠れている
            if( flagSet ){          // 表示セット有
                state = States.FadeIn;
                timer = Time.time;
            }
        }
        else if( state == States.Show){  // 見えている
            if( !flagSet ){             // 表示セット無
                state = States.FadeOut;
                timer = Time.time;
            }
        }

        else if( state == States.FadeIn){
            alpha.a = (Time.time - timer) / timeFade;
            tgtRend.material.color = new Color(1f, 1f, 1f, alpha.a);

            if(alpha.a >= 1f){
                state = States.Show;
            }
        }
        else if( state == States.FadeOut){
            alpha.a = 1f - ((Time.time - timer) / timeFade);
            tgtRend.material.color = new Color(1f, 1f, 1f, alpha.a);

            if( alpha.a <= 0f){
                state = States.Hide;
            }
        }
    }
    //---------------------------------------------

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Only objects tagged NameTag.Player change flagSet.
        if(other.tag == NameTag.Player){
            flagSet = true;
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if(other.tag == NameTag.Player){
            flagSet = false;
        }
    }
}
