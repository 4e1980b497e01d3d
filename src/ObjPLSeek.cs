/*
 * Finds the object tagged as the player and answers questions about where it sits relative to this
 * object: which side it is on along X and Y, the absolute gap on each axis, whether it is within a
 * range, and whether this object faces it. GetPlayerGO looks the player up on demand and caches
 * it, and every query calls it first, so a missing player is retried on each call. When isAyu is
 * passed and ChackUseAyu agrees, queries use the position from the player's CharMyu component
 * instead of the player's transform. Facing is read from this object's ObjData.FlagLeft, and Start
 * fetches both that and the troubleshooter setting.
 */
using UnityEngine;




public class ObjPLSeek : MonoBehaviour
{
    //------------------------------------
    private GameObject goPlayer;
    private ObjData scPlayerOD;
    private ObjData objData;
    private CharMyu scCharMyu;
    private GameObject goAyu;
    /// <summary>
    /// Cached in Start from SysData; until then it holds the enum's default value, which
    /// ChackUseAyu compares against.
    /// </summary>
    private Option.eTroubleshooter ts;
    //------------------------------------
    public float Distance { get; private set; }
    //------------------------------------
    private void Start()
    {
        if( objData == null){
            objData = GetComponent<ObjData>();
        }

        ts = SysData.GetTroubleshooter();

        GetPlayerGO();
    }
    //------------------------------------
    private bool GetPlayerGO()
    {
        // A failed lookup leaves goPlayer null, so the search is repeated on the next call rather
        // than remembered as absent.
        if( goPlayer == null){
            goPlayer = GameObject.FindGameObjectWithTag(NameTag.Player);
            if( goPlayer != null){
                scPlayerOD = goPlayer.GetComponent<ObjData>();
            }
        }

        return (goPlayer != null);
    }
    public bool CheckPlayerFind()
    {
        return CheckPlayerFind(false);
    }
    /// <summary>
    /// Facing means the player is left and FlagLeft is set, or the player is not left and FlagLeft
    /// is clear. Example: player x=2, this x=5 gives left, so FlagLeft true returns true. With no
    /// player CheckPLLeft is false, so a right-facing object counts as facing.
    /// </summary>
    public bool CheckPlayerFind(bool isAyu)
    {
        bool res = false;

        if( CheckPLLeft(isAyu) ){
            if( objData.FlagLeft ){
                res = true;
            }
        }
        else{
            if( !objData.FlagLeft ){
                res = true;
            }
        }

        return res;
    }
    public bool CheckPlayerFind(Vector2 findDist)
    {
        return CheckPlayerFind(findDist, false);
    }
    /// <summary>
    /// Both axes must be within findDist, inclusive. Example: gap (3,1) against (4,2) is true,
    /// while (5,1) is false. The goPlayer test rejects the gap measured from the origin when no
    /// player exists.
    /// </summary>
    public bool CheckPlayerFind(Vector2 findDist, bool isAyu)
    {
        bool res = false;

        Vector2 playerDist = GetPLDist(isAyu);

        if( playerDist.x <= findDist.x &&
            playerDist.y <= findDist.y
        ){
            if( goPlayer != null){
                res = true;
            }
        }

        return res;
    }
    public Vector2 GetPLPos()
    {
        return GetPLPos(false);
    }
    public Vector2 GetPLPos(bool isAyu)
    {
        Vector2 resPos = Vector2.zero;

        // Callers such as GetPLDist then measure against the world origin.
        if( !GetPlayerGO() ){return resPos;}


        bool flagWhile = true;
        if( isAyu && ChackUseAyu() ){
            resPos = GetAyuPos();
            flagWhile = false;
        }

        if( flagWhile ){
            resPos = new Vector2( goPlayer.transform.position.x, goPlayer.transform.position.y );
        }

        return resPos;
    }
    public Vector2 GetPLDist()
    {
        return GetPLDist(false);
    }
    /// <summary>
    /// The side checks only pick the subtraction order, and Mathf.Abs makes the result the plain
    /// per-axis gap either way. Example: this at (5,0) and player at (2,3) give (3,3).
    /// </summary>
    public Vector2 GetPLDist(bool isAyu)
    {
        bool flagWhile = true;
        Vector2 PlPos = Vector2.zero;
        if( isAyu && ChackUseAyu() ){
            PlPos = GetAyuPos();
            flagWhile = false;
        }

        if( flagWhile ){
            PlPos = GetPLPos();
        }

        float distX = 0f;
        float distY = 0f;

        if( CheckPLLeft(isAyu) ){
            distX = base.transform.position.x - PlPos.x;
        }
        else{
            distX = PlPos.x - base.transform.position.x;
        }

        if( CheckPLLo(isAyu) ){
            distY = base.transform.position.y - PlPos.y;
        }
        else{
            distY = PlPos.y - base.transform.position.y;
        }

        distX = Mathf.Abs(distX);
        distY = Mathf.Abs(distY);

        return new Vector2(distX, distY);
    }
    public bool CheckPLLeft()
    {
        return CheckPLLeft(false);
    }
    /// <summary>
    /// Strict less-than, so an equal X counts as not left; no player also gives false.
    /// </summary>
    public bool CheckPLLeft(bool isAyu)
    {
        bool flagLeft = false;




        bool flagWhile = true;
        if( isAyu && ChackUseAyu() ){
            if( GetPLPos(true).x < base.transform.position.x ){
                flagLeft = true;
            }
            flagWhile = false;
        }

        if( flagWhile ){
            if( GetPlayerGO() ){
                if( goPlayer.transform.position.x < base.transform.position.x ){
                    flagLeft = true;
                }
            }
        }

        return flagLeft;
    }
    public bool CheckPLLo()
    {
        return CheckPLLo(false);
    }
    /// <summary>
    /// Same rule as CheckPLLeft but on Y: strictly below is true, and equal or no player is false.
    /// </summary>
    public bool CheckPLLo(bool isAyu)
    {
        bool flagLo = false;

        bool flagWhile = true;
        if( isAyu && ChackUseAyu() ){
            if( GetPLPos(true).y < base.transform.position.y ){
                flagLo = true;
            }
            flagWhile = false;
        }

        if( flagWhile ){
            if( GetPlayerGO() ){
                if( goPlayer.transform.position.y < base.transform.position.y ){
                    flagLo = true;
                }
            }
        }

        return flagLo;
    }
    //------------------------------------
    public void OrientedPlayer()
    {
        OrientedPlayer(false);
    }
    /// <summary>
    /// Calls SetTurn only when CheckPlayerFind says this object is not facing the target;
    /// OrientedPlayerRe does the reverse.
    /// </summary>
    public void OrientedPlayer(bool isAyu)
    {
        if( !CheckPlayerFind(isAyu)){
            objData.SetTurn();
        }
    }
    public void OrientedPlayerRe()
    {
        OrientedPlayerRe(false);
    }
    public void OrientedPlayerRe(bool isAyu)
    {
        if(CheckPlayerFind(isAyu)){
            objData.SetTurn();
        }
    }
    /// <summary>
    /// True when PosX is at or beyond World.SIZE_MAP1P4 on the side this object faces (negative
    /// when FlagLeft). Example: FlagLeft set and PosX = -SIZE_MAP1P4 gives true. CheckOOO tests the
    /// opposite side.
    /// </summary>
    public bool CheckCTW(float PosX)
    {
        bool res = false;

        if( objData.FlagLeft ){
            if( PosX <= -World.SIZE_MAP1P4 ){
                res = true;
            }
        }
        else{
            if( PosX >= World.SIZE_MAP1P4 ){
                res = true;
            }
        }

        return res;
    }
    public bool CheckOOO(float PosX)
    {
        bool res = false;

        if( objData.FlagLeft ){
            if( PosX >= World.SIZE_MAP1P4 ){
                res = true;
            }
        }
        else{
            if( PosX <= -World.SIZE_MAP1P4 ){
                res = true;
            }
        }

        return res;
    }
    /// <summary>
    /// Returns null when no player can be found.
    /// </summary>
    public Transform GetPlayerTF()
    {
        Transform resTf = null;

        if( GetPlayerGO() ){
            resTf = goPlayer.transform;
        }

        return resTf;
    }
    //------------------------------------
    public bool ChackUseAyu()
    {
        bool res = false;
        // Needs both the troubleshooter setting mayu and the static CharMyu.FlagOnAyu.
        if( ts == Option.eTroubleshooter.mayu && CharMyu.FlagOnAyu ){
            res = true;
        }
        return res;
    }
    public Vector2 GetAyuPos()
    {
        Vector2 resPos = Vector2.zero;
        // CharMyu is fetched from the player once and cached; with no player or no component the
        // result stays Vector2.zero.
        if( scCharMyu == null ){
            if( GetPlayerGO() ){
                scCharMyu = goPlayer.GetComponent<CharMyu>();
                if( scCharMyu != null ){
                    resPos = scCharMyu.GetAyuPosSimple();
                }
            }
        }
        else{
            resPos = scCharMyu.GetAyuPosSimple();
        }

        return resPos;
    }
}
