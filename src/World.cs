/*
 * Holds shared map dimensions and screen positions as constants, plus static runtime state: a
 * sin/cos lookup table filled by Init, the current area count, an FPS boost factor, the current
 * death-line height and a pause flag. Pausing works in two layers: SetPose sets a hard stop, and
 * releasing the lighter pause through SetPoseL cannot lift it.
 */
using UnityEngine;

public static class World
{
    // **************************************** 定数
    public static readonly float TIME_LOW_FPS = 0.03334f;
    public static readonly float TIME_WNG_FPS = 0.05f;
    public static readonly float MARGIN_CAMERA = 0.1f;
    public static readonly float MARGIN_CAMERA_HALF = 0.05f;
    public static readonly float SIZE_1MAP = 12.8f;
    public static readonly float SIZE_2MAP = SIZE_1MAP * 2;
    public static readonly float SIZE_3MAP = SIZE_1MAP * 3;
    public static readonly float SIZE_HALFMAP = 6.4f;
    public static readonly float SIZE_MAP3P4 = 9.6f;
    public static readonly float SIZE_MAP1P4 = 3.2f;
    public static readonly float SIZE_MAPMAX = SIZE_1MAP * 7;
    public static readonly float POS_BTM_Y_CENTER = -3.15f;
    public static readonly float POS_BTM_Y = -2.85f;
    public static readonly float POS_DNF_Y = -2.2f;
    public static readonly float POS_DNF_Y_LOW = -2.5f;
    /// <summary>
    /// Derived: -2.85 - (-2.2) = -0.65.
    /// </summary>
    public static readonly float OFFSET_DNF = POS_BTM_Y - POS_DNF_Y;
    public static readonly float POS_DLINE_Y = -8.1f;
    public static readonly float POS_WALLSD_T = 16;
    public static readonly float POS_WALLSD_B = -8.6f;
    public static readonly float POS_WALLSD_L = -17;
    public static readonly float POS_WALLSD_R = 94;
    public static readonly float DOX_PLAYER_R = 4.5f;
    public static readonly float DOX_GATE_R = 5.5f;
    public static readonly float POS_TREE_Y = 0.825f;
    public static readonly int NUM_TABLE_ROUND = 360;
    public static readonly string RETURN = "\n";
    public static readonly string RETURN2 = RETURN + RETURN;

    // **************************************** bool
    private static bool flagInit = false;
    private static bool flagNowStop = false;

    // **************************************** static
    private static Vector2[] posCoef = new Vector2[NUM_TABLE_ROUND];

    // **************************************** int
    /// <summary>
    /// 一番奥データ数
    /// </summary>
    public static int AreaSize { get; private set; }

    // **************************************** float
    /// <summary>
    /// 領域最大値
    /// </summary>
    public static float AreaRangeMax
    {
        // AreaSize 3 gives 2 × 12.8 = 25.6; AreaSize 0 gives a negative value.
        get { return (AreaSize - 1) * SIZE_1MAP; }
    }
    /// <summary>
    /// 入力のよると時のブーストする係数
    /// </summary>
    public static float BoostFPS { get; private set; }
    /// <summary>
    /// Death Line Position
    /// </summary>
    public static float PosNowDNFY { get; private set; } = POS_DNF_Y;

    // **************************************** メソッド

    // ********** 初期化系
    /// <summary>
    /// Worlsのメソッド、
    /// </summary>
    public static void Init()
    {
        float sinVal = 0;
        float cosVal = 0;

        // Entry i holds (sin, cos) of i degrees with sin first: index 0 is (0, 1) and index 90 is
        // about (1, 0).
        for (int i = 0; i < NUM_TABLE_ROUND; ++i)
        {
            // ********** Directionを求める
            sinVal = (float)System.Math.Sin(0.017453292519943295 * i);
            cosVal = (float)System.Math.Cos(0.017453292519943295 * i);
            posCoef[i] = new Vector2(sinVal, cosVal);

            flagInit = true;
        }

    }
    public static void SetAreaSize(int size)
    {
        AreaSize = size;
    }
    public static void SetBoostFPS(float fb)
    {
        // Only the top is capped; 4.2 becomes 3, and values below it pass unchanged.
        if(fb > 3)
        {
            fb = 3;
        }
        BoostFPS = fb;
    }
    public static float GetBoostFPSVal(float baseVal)
    {
        float retF = baseVal;
        // A BoostFPS of 0, its initial value, means no scaling; boost 2 with base 5 gives 10.
        if(BoostFPS != 0)
        {
            retF = baseVal * BoostFPS;
        }
        return retF;
    }
    /// <summary>
    /// DeathLineのPositionを変化させる(Low帯)
    /// </summary>
    public static void SetPosNowDNFY(bool setLow)
    {
        PosNowDNFY = (setLow == false)? POS_DNF_Y : POS_DNF_Y_LOW;
    }
    public static void SetPose(bool set)
    {
        flagNowStop = set;
        // Records the hard pause so that SetPoseL can respect it.
        Time.timeScale = (set)? 0f : 1f;
    }
    public static void SetPoseL(bool set)
    {
        if (set)
        {
            Time.timeScale = 0f;
        }
        else
        {
            // Resumes only when SetPose has not paused: after SetPose(true), SetPoseL(false)
            // leaves timeScale at 0.
            if (flagNowStop == false) Time.timeScale = 1f;
        }
    }

    // ********** get系
    /// <summary>
    /// 初期化
    /// </summary>
    public static bool FlagInit
    {
        get { return flagInit; }
    }
    /// <summary>
    /// Round変数析出用テーブル（360まで
    /// </summary>
    public static Vector2[] TableRound
    {
        // Returns the shared array itself, so a caller's writes change the table; reading before
        // Init gives all-zero vectors.
        get { return posCoef; }
    }
}
