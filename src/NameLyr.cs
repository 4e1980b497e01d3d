/*
 * Maps layer names to Unity layer indices. Each int property calls LayerMask.NameToLayer with its
 * matching Str field every time it is read, so nothing is cached and the result always follows the
 * project's current layer settings. NameToLayer returns -1 for a name the project does not define.
 * SR_UI is a sorting-layer name, which is a separate list from the layers that the other strings
 * name.
 */
using UnityEngine;

public static class NameLyr
{
    // ************************************************************ static-int
    /// <summary>
    /// Layer：Default
    /// </summary>
    public static int Default
    {
        // The result is the layer index, not a bitmask; a mask for physics queries or culling
        // needs 1 << Default.
        get { return LayerMask.NameToLayer(StrDefault); }
    }
    /// <summary>
    /// Layer：UI
    /// </summary>
    public static int UI
    {
        get { return LayerMask.NameToLayer(StrUI); }
    }
    /// <summary>
    /// Layer：Ground
    /// </summary>
    public static int Ground
    {
        get { return LayerMask.NameToLayer(StrGround); }
    }
    /// <summary>
    /// Layer：Wall
    /// </summary>
    public static int Wall
    {
        get { return LayerMask.NameToLayer(StrWall); }
    }
    /// <summary>
    /// Layer：Char
    /// </summary>
    public static int Char
    {
        get { return LayerMask.NameToLayer(StrChar); }
    }
    /// <summary>
    /// Layer：FH
    /// </summary>
    public static int FH
    {
        get { return LayerMask.NameToLayer(StrFH); }
    }
    /// <summary>
    /// Layer：Rim
    /// </summary>
    public static int Rim
    {
        get { return LayerMask.NameToLayer(StrRim); }
    }
    /// <summary>
    /// Layer：HitCharOnly
    /// </summary>
    public static int HitCharOnly
    {
        get { return LayerMask.NameToLayer(StrHitCharOnly); }
    }
    /// <summary>
    /// Layer：Enemy
    /// </summary>
    public static int Enemy
    {
        get { return LayerMask.NameToLayer(StrEnemy); }
    }
    /// <summary>
    /// Layer：Effect
    /// </summary>
    public static int Effect
    {
        get { return LayerMask.NameToLayer(StrEffect); }
    }
    /// <summary>
    /// Layer：Picture
    /// </summary>
    public static int Picture
    {
        get { return LayerMask.NameToLayer(StrPicture); }
    }
    /// <summary>
    /// Layer：Dnf
    /// </summary>
    public static int Dnf
    {
        get { return LayerMask.NameToLayer(StrDnf); }
    }
    // ********** Str(Layer)
    public static readonly string StrDefault = "Default";
    public static readonly string StrUI = "UI";
    public static readonly string StrGround = "Ground";
    public static readonly string StrWall = "Wall";
    public static readonly string StrChar = "Char";
    public static readonly string StrFH = "FH";
    public static readonly string StrRim = "Rim";
    public static readonly string StrHitCharOnly = "HitCharOnly";
    public static readonly string StrEnemy = "Enemy";
    public static readonly string StrEffect = "Effect";
    public static readonly string StrPicture = "Picture";
    public static readonly string StrDnf = "Dnf";
    // ********** Str(SortingLayer)
    public static readonly string SR_UI = "UI";
}
