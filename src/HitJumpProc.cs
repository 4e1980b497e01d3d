/*
 * Sits on a child of a character: transform.parent holds the character's Rigidbody2D, and the
 * grandparent is the players container. It keeps the names of ground objects touched, to set
 * flagOnStep, flagHitFall and flagAirJump. It parents the character under moving steps and returns
 * it to the container when they leave. Init supplies the object and the jump force that SetEnmJump
 * uses.
 */
using UnityEngine;
using System.Collections.Generic;

public class HitJumpProc : MonoBehaviour
{
    private static readonly float TIME_CHECK = 0.5f;

    public bool flagOnStep { get; private set; }
    public bool flagAirJump { get; private set; }
    public bool flagHitFall { get; private set; }

    private Transform tfPlayers;
    private Rigidbody2D r2d;
    /// <summary>
    /// Flags clear only when this list empties. A name entered twice is added twice, and each exit
    /// removes one copy.
    /// </summary>
    private List<string> listNameHitGo = new List<string>();
    private float JumpForces;
    private GameObject goCH;
    private float timerCheckHit;

    public void Init(GameObject _goCH, float _jumpForces)
    {
        goCH = _goCH;
        JumpForces = _jumpForces;
    }

    // Use this for initialization
    void Start()
    {
        // Requires the parent and grandparent to exist when Start runs.
        tfPlayers = transform.parent.parent;
        r2d = transform.parent.gameObject.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // チェックのタイミングを作る
        // 上りで判定できてしまうので
        if (GameInfo.State == GameInfo.States.Game)
        {
            // The retry timer counts down only while touching ground without a registered landing.
            if (timerCheckHit > 0f && !flagHitFall && flagOnStep)
            {
                timerCheckHit -= Time.deltaTime;
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == NameTag.stepPass)
        {
            // Pass-through steps register a landing only when the character is not rising, so
            // jumping up through one does not land.
            if (r2d.velocity.y <= 0f)
            {
                flagHitFall = true;
                listNameHitGo.Add(other.name);
            }
        }
        else if (other.tag == NameTag.stepMove)
        {
            // Moving steps carry the character regardless of its vertical speed.
            transform.parent.SetParent(other.transform);
            flagHitFall = true;
            listNameHitGo.Add(other.name);
        }
        else if (
            other.tag == NameTag.FH ||
            other.tag == NameTag.step ||
            other.tag == NameTag.Wall ||
            other.tag == NameTag.Player)
        {
            flagHitFall = true;
            listNameHitGo.Add(other.name);
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == NameTag.FH ||
            other.tag == NameTag.step ||
            other.tag == NameTag.Wall ||
            other.tag == NameTag.stepMove ||
            other.tag == NameTag.stepPass ||
            other.tag == NameTag.Player) 
        {
            flagOnStep = true;
            flagAirJump = true;
            // This is a fallback for contacts the enter callback missed. While touching ground
            // with no landing registered, it retries every 0.5 s and registers a landing only when
            // the vertical speed is between -1 and 0.
            if (!flagHitFall && timerCheckHit <= 0f)
            {
                timerCheckHit = TIME_CHECK;
                if (r2d.velocity.y <= 0f && r2d.velocity.y >= -1f)
                {
                    flagHitFall = true;
                    listNameHitGo.Add(other.name);
                }
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == NameTag.FH ||
            other.tag == NameTag.step ||
            other.tag == NameTag.Wall ||
            other.tag == NameTag.stepMove ||
            other.tag == NameTag.stepPass ||
            other.tag == NameTag.Player)
        {
            // Flags are cleared only when the last touched name leaves; the timer restarts at 0.5
            // s.
            if (RemoveListNameHitGo(other.name))
            {
                flagOnStep = false;
                flagHitFall = false;
                timerCheckHit = TIME_CHECK;
            }
        }

        if (other.tag == NameTag.stepMove)
        {
            // The character returns to the players container only if both objects are active and
            // the game is not quitting.
            if (other.gameObject.activeSelf &&
                transform.parent.gameObject.activeSelf &&
                !GameInfo.FlagGameQuit)
            {
                transform.parent.SetParent(tfPlayers);
            }
        }
    }

    /// <summary>
    /// Returns true whenever the list is empty after removal, even if the name was not in it.
    /// </summary>
    private bool RemoveListNameHitGo(string name)
    {
        bool isEmpty = false;
        listNameHitGo.Remove(name);
        if (listNameHitGo.Count == 0)
        {
            isEmpty = true;
        }
        return isEmpty;
    }

    /// <summary>
    /// Clears flagAirJump; the next trigger stay with ground sets it true again.
    /// </summary>
    public void SetFlagAirJump()
    {
        this.flagAirJump = false;
    }

    /// <summary>
    /// Uses the Rigidbody2D of the object passed to Init, not the character's body cached in Start.
    /// </summary>
    public void SetEnmJump()
    {
        var r2d = goCH.GetComponent<Rigidbody2D>();
        r2d.velocity = new Vector2(r2d.velocity.x, JumpForces);
    }

    /// <summary>
    /// Lets a moving step detach the character without an exit callback, unless the character is
    /// inactive.
    /// </summary>
    public void ExitStepMove(string stepMoveGoName)
    {
        if (RemoveListNameHitGo(stepMoveGoName))
        {
            flagOnStep = false;
            flagHitFall = false;
        }
        if (transform.parent.gameObject.activeSelf)
        {
            transform.parent.SetParent(tfPlayers);
        }
    }
}
