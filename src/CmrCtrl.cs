/*
 * Moves an orthographic camera between two modes: a centered view at size 3.6, and a zoomed view
 * at size 1.8 that follows the player within fixed bounds. SetCmrMode starts a 0.2 s transition by
 * setting zoomState, posOffsState and their timers. Each Update applies the size, then the
 * position, then calls GameProc.WorkBacks, and only then counts the timers down. The Pos and
 * OrtSize properties run the same routines with flagCmr false, which computes the value without
 * writing the camera or changing zoom or offset state.
 */
using UnityEngine;

public class CmrCtrl : MonoBehaviour
{
    private GameProc scGameProc;
    private GameObject goPlayer;
    private Camera thisCamera;
    private ZoomState zoomState;
    private float timerZoom;
    private float timerPosOffs;
    /// <summary>
    /// PosOffset is the full distance of the current move (target minus start) and FinOffsPos is
    /// its target; WorkPosOffset interpolates between them.
    /// </summary>
    private Vector2 PosOffset = Vector2.zero; private Vector2 FinOffsPos = Vector2.zero;

    public static readonly float SIZE_DEFAULT = 3.6f;
    public static readonly float SIZE_EVENT = 1.8f;
    private static readonly float SIZE_C = SIZE_DEFAULT - SIZE_EVENT;
    private static readonly float TIME_ZOOM_INOUT = 0.2f;
    /// <summary>
    /// This is the reciprocal of the 0.2 s transition time, so timer * TIME_ZOOM_INOUT_C runs from
    /// 1 at the start of a transition to 0 at its end.
    /// </summary>
    private static readonly float TIME_ZOOM_INOUT_C = 1f / TIME_ZOOM_INOUT;
    private static readonly float POS_CAMERA_Z = -10f;

    // 外部のモジュールでは以下のプロパティのみ使用する
    public Vector2 Pos
    {
        // In PlayerZoom with no offset move running, this returns the clamped player position.
        // Otherwise it returns the offset position, which is the camera's current position when no
        // move is running.
        get
        {
            Vector2 v = new Vector2();

            if (CmrMode == CameraMode.PlayerZoom)
            {
                if (FlagPosOffset == false)
                {
                    v = GetLockPLPos();
                }
                else
                {
                    v = WorkPosOffset(false);
                }
            }
            else
            {
                v = WorkPosOffset(false);
            }

            return v;
        }
    }
    public float OrtSize { get { return (WorkSetZoom(false)); } }
    public CameraMode CmrMode { get; private set; }
    public enum CameraMode
    {
        Default,
        PlayerZoom
    }
    public bool FlagPosOffset { get; private set; }

    void Start()
    {
        thisCamera = GetComponent<Camera>();
        scGameProc = GameObject.FindGameObjectWithTag(NameTag.GameController).
                         GetComponent<GameProc>();

        FlagPosOffset = false;
        CmrMode = CameraMode.Default;
    }

    void Update()
    {
        // Size comes first because WorkSetZoom may lock the camera onto the player or snap it to
        // the origin. WorkPosOffset then writes that position back with z fixed at -10.
        WorkSetZoom(true);
        WorkPosOffset(true);

        scGameProc.WorkBacks();

        // Timers drop after use, so the frame in which a timer reaches 0 is handled on the next
        // Update, which applies the final value and ends the transition.
        WorkTimer();
    }
    private float WorkSetZoom(bool flagCmr)
    {
        float retSize = thisCamera.orthographicSize;

        if (CmrMode == CameraMode.Default)
        {
            if (zoomState == ZoomState.Leave)
            {
                if (timerZoom > 0f)
                {
                    // Leave grows the size back: timer 0.2 gives 3.6 - 1.8 = 1.8, timer 0.1 gives
                    // 3.6 - 0.9 = 2.7, and timer 0 gives 3.6.
                    retSize = SIZE_DEFAULT + SIZE_C * (timerZoom * TIME_ZOOM_INOUT_C) * -1f;
                }
                else
                {
                    retSize = SIZE_DEFAULT;
                    if (flagCmr == true)
                    {
                        timerZoom = 0f;
                        zoomState = ZoomState.None;
                    }
                }
            }
            else if (zoomState == ZoomState.None)
            {
                if (flagCmr == true)
                {
                    transform.position = new Vector3(0, 0, transform.position.z);
                }
            }
        }
        else if (CmrMode == CameraMode.PlayerZoom)
        {
            // The player lock is suspended while an offset move runs, so the move is not
            // overwritten. When MoveChar finishes, FlagPosOffset is cleared and the camera follows
            // the player every frame.
            if (FlagPosOffset == false)
            {
                if (flagCmr == true)
                {
                    LockPlayer();
                }
            }

            if (zoomState == ZoomState.Approach)
            {
                if (timerZoom > 0f)
                {
                    // Approach shrinks the size: timer 0.2 gives 1.8 + 1.8 = 3.6, timer 0.1 gives
                    // 2.7, and timer 0 gives 1.8, after which the state becomes Zoom.
                    retSize = SIZE_EVENT + SIZE_C * (timerZoom * TIME_ZOOM_INOUT_C) * 1f;
                }
                else
                {
                    retSize = SIZE_EVENT;
                    if (flagCmr == true)
                    {
                        timerZoom = 0f;
                        zoomState = ZoomState.Zoom;
                    }
                }
            }
        }

        if (flagCmr == true)
        {
            thisCamera.orthographicSize = retSize;
        }

        return (retSize);
    }
    private Vector2 WorkPosOffset(bool flagCmr)
    {
        Vector2 retBkPos = new Vector2(transform.position.x, transform.position.y);

        if (posOffsState == PosOffsetState.MoveCenter || posOffsState == PosOffsetState.MoveChar)
        {
            if (timerPosOffs > 0f)
            {
                // The position moves linearly from start to FinOffsPos. With start x 1 and target
                // x 3, PosOffset.x is 2, so timer 0.1 gives 3 - 2 * 0.5 = 2.
                float offX = FinOffsPos.x + ((-PosOffset.x) * (timerPosOffs * TIME_ZOOM_INOUT_C) * 1f);
                float offY = FinOffsPos.y + ((-PosOffset.y) * (timerPosOffs * TIME_ZOOM_INOUT_C) * 1f);

                retBkPos = new Vector3(offX, offY, POS_CAMERA_Z);
            }
            else
            {
                retBkPos = new Vector3(FinOffsPos.x, FinOffsPos.y, POS_CAMERA_Z);

                if (flagCmr == true)
                {
                    // Reaching the center keeps FlagPosOffset true, while reaching the player
                    // clears it so the per-frame player lock in WorkSetZoom takes over.
                    if (posOffsState == PosOffsetState.MoveCenter)
                    {
                        posOffsState = PosOffsetState.Center;
                    }
                    else
                    {
                        posOffsState = PosOffsetState.Char;
                        FlagPosOffset = false;
                    }
                }
            }
        }

        if (flagCmr == true)
        {
            transform.position = new Vector3(retBkPos.x, retBkPos.y, POS_CAMERA_Z);
        }

        return (retBkPos);
    }
    private void WorkTimer()
    {
        if (timerZoom > 0f)
        {
            timerZoom -= Time.deltaTime;
            if (timerZoom < 0f) { timerZoom = 0f; }
        }

        if (timerPosOffs > 0f)
        {
            timerPosOffs -= Time.deltaTime;
            if (timerPosOffs < 0f) { timerPosOffs = 0f; }
        }
    }
    public void SetCmrMode(CameraMode mode)
    {
        // Requests made during Approach or Leave are ignored entirely, including the mode change
        // itself.
        if ((zoomState == ZoomState.None) || (zoomState == ZoomState.Zoom))
        {
            if (mode == CameraMode.PlayerZoom)
            {
                // PlayerZoom while already zoomed skips the size transition and only starts the
                // move to the player; Default from None likewise only starts the move to the
                // center.
                if (zoomState == ZoomState.None)
                {
                    zoomState = ZoomState.Approach;
                    timerZoom = TIME_ZOOM_INOUT;
                }

                SetPosChar();
            }
            else if (mode == CameraMode.Default)
            {
                if (zoomState == ZoomState.Zoom)
                {
                    zoomState = ZoomState.Leave;
                    timerZoom = TIME_ZOOM_INOUT;
                }

                SetPosCenter();
            }
            CmrMode = mode;
        }
    }

    private void SetPosChar()
    {
        FlagPosOffset = true;
        posOffsState = PosOffsetState.MoveChar;
        timerPosOffs = TIME_ZOOM_INOUT;

        // If no Player-tagged object is found, the move state and timer are still set, but
        // FinOffsPos and PosOffset keep their earlier values.
        if (goPlayer == null)
        {
            if (GetPlayerInfo() == false) { return; }
        }

        FinOffsPos = GetLockPLPos();
        PosOffset = new Vector2(FinOffsPos.x - transform.position.x, FinOffsPos.y - transform.position.y);
    }
    private void SetPosCenter()
    {
        FlagPosOffset = true;
        posOffsState = PosOffsetState.MoveCenter;
        timerPosOffs = TIME_ZOOM_INOUT;
        FinOffsPos = Vector2.zero;
        PosOffset = new Vector2((0f - transform.position.x), (0f - transform.position.y));
    }
    private void LockPlayer()
    {
        if (goPlayer == null)
        {
            if (GetPlayerInfo() == false) { return; }
        }

        Vector2 lockPos = GetLockPLPos();
        transform.position = new Vector3(lockPos.x, lockPos.y, transform.position.z);
    }
    private Vector2 GetLockPLPos()
    {
        if (goPlayer == null)
        {
            if (GetPlayerInfo() == false)
            {
                return (new Vector2(transform.position.x, transform.position.y));
            }
        }

        float retX = GetLockPLPosX();
        float retY = GetLockPLPosY();
        return (new Vector2(retX, retY));
    }
    private float GetLockPLPosX()
    {
        if (goPlayer == null)
        {
            if (GetPlayerInfo() == false)
            {
                return 0f;
            }
        }

        Vector3 plPos = goPlayer.transform.position;

        // For this character, X comes from CharMyu.GetAyuPos while CharMyu.FlagActMyu is false and
        // the component exists.
        if (Option.Character == Option.eTroubleshooter.mayu)
        {
            if (CharMyu.FlagActMyu == false)
            {
                CharMyu scCharMyu = goPlayer.GetComponent<CharMyu>();

                if (scCharMyu != null) { plPos = scCharMyu.GetAyuPos(); }
            }
        }

        float retX = plPos.x;

        // X is clamped to [-3.1, 3.1]; a player at x 4.0 gives 3.1.
        float limitPosMinX = -3.1f;
        float limitPosMaxX = 3.1f;

        if (plPos.x < limitPosMinX)
        {
            retX = limitPosMinX;
        }
        else if (plPos.x > limitPosMaxX)
        {
            retX = limitPosMaxX;
        }

        return (retX);
    }
    private float GetLockPLPosY()
    {
        if (goPlayer == null)
        {
            if (GetPlayerInfo() == false)
            {
                return 0f;
            }
        }

        Vector3 plPos = goPlayer.transform.position;

        // Y checks CharMyu.FlagOnAyu rather than the flag used for X, so the two axes can come
        // from different positions. Y is then clamped to [-1.95, 1.95].
        if (Option.Character == Option.eTroubleshooter.mayu)
        {
            if (CharMyu.FlagOnAyu == true)
            {
                CharMyu scCharMyu = goPlayer.GetComponent<CharMyu>();

                if (scCharMyu != null) { plPos = scCharMyu.GetAyuPos(); }
            }
        }

        float retY = plPos.y;

        float limitPosMinY = -1.95f;
        float limitPosMaxY = 1.95f;

        if (plPos.y < limitPosMinY)
        {
            retY = limitPosMinY;
        }
        else if (plPos.y > limitPosMaxY)
        {
            retY = limitPosMaxY;
        }

        return (retY);
    }
    /// <summary>
    /// The first Player-tagged object found is cached. While none exists, the method returns false
    /// and every later call searches again.
    /// </summary>
    private bool GetPlayerInfo()
    {
        bool retBool = true;

        if (goPlayer == null)
        {
            goPlayer = GameObject.FindGameObjectWithTag(NameTag.Player);
            if (goPlayer == null) { retBool = false; }
        }

        return (retBool);
    }

    /// <summary>
    /// Center and Char are settled states. MoveCenter and MoveChar are the 0.2 s moves that
    /// WorkPosOffset turns into them once timerPosOffs reaches 0.
    /// </summary>
    private enum PosOffsetState
    {
        Center,
        Char,
        MoveCenter,
        MoveChar
    }
    private PosOffsetState posOffsState = PosOffsetState.Char;
    /// <summary>
    /// The states cycle None, Approach, Zoom, Leave and back to None; SetCmrMode starts each
    /// transition and WorkSetZoom ends it.
    /// </summary>
    private enum ZoomState
    {
        None,
        Zoom,
        Approach,
        Leave,
    }}
