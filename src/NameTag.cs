/*
 * Holds tag strings for comparing against GameObject tags. The first four are Unity's built-in
 * tags; the rest must match tags defined in the project, and their spelling, including case, has
 * to agree exactly with the tag list.
 */
using UnityEngine;

public static class NameTag
{
    // ********** Unity
    public static readonly string Untagged = "Untagged";
    public static readonly string MainCamera = "MainCamera";
    public static readonly string Player = "Player";
    public static readonly string GameController = "GameController";
    public static readonly string step = "step";
    public static readonly string goal = "goal";
    public static readonly string rim = "rim";
    public static readonly string switchGim = "switchGim";
    public static readonly string FH = "FH";
    public static readonly string stepMove = "stepMove";
    public static readonly string mob = "mob";
    public static readonly string stepPass = "stepPass";
    public static readonly string PLEX = "PLEX";
    public static readonly string Efc = "Efc";
    public static readonly string hitJump = "hitJump";
    public static readonly string Enemy = "Enemy";
    public static readonly string Wall = "Wall";
    public static readonly string hide = "hide";
    public static readonly string rBox = "rBox";
}
