/*
 * Holds fixed string identifiers in three groups: one narration name, the profile names and the
 * mob names. Callers can compare against these fields instead of repeating the literals.
 */
using UnityEngine;

public static class NameEObj
{
    // ********** Narration
    /// <summary>
    /// ナレーションに使用する文字列
    /// </summary>
    public static readonly string Narration = "Narration";
    // ********** Profile
    public static readonly string Sch = "Sch";
    public static readonly string Kha = "Kha";
    public static readonly string Non = "Non";
    public static readonly string Myu = "Myu";
    public static readonly string Rga = "Rga";
    public static readonly string Rtg = "Rtg";
    // ********** Mob
    public static readonly string Mtr = "Mtr";
    public static readonly string Ash = "Ash";
}
