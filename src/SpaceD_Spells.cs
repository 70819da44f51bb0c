/*
 * Spell data lives in a ScriptableObject asset as an array of serializable SpellInfo records. Each
 * record carries a flag set whose bits are read and changed through the extension methods below.
 */
using System;
using UnityEngine;

public class SpaceD_Spells : ScriptableObject
{
    public SpellInfo[] spells;

    /// <summary>
    /// Indexes the array directly, so an index outside 0..Length-1 throws IndexOutOfRangeException.
    /// </summary>
    public SpellInfo Get(Int32 index) { return spells[index]; }
}

[Serializable]
public class SpellInfo
{
    public Int32 ID;
    public string Name;
    public Texture Icon;
    public string Description;

    public float Range;
    public float Cooldown;
    public float CastTime;
    public float PowerCost;

    [BitMaskAttribute(typeof(SpellInfo_Flags))]
    public SpellInfo_Flags Flags;
}

/// <summary>
/// Bit flags of a spell; combine them with Add and test them with Has.
/// </summary>
[Flags]
public enum SpellInfo_Flags
{
    None = 0,
    /// <summary>
    /// Each flag owns one bit (1, 2, 4), so Passive plus RequiresTarget is 5.
    /// </summary>
    Passive = 1 << 0,
    InstantCast = 1 << 1,
    RequiresTarget = 1 << 2
}

public static class SpellInfo_FlagsExtensions
{
    public static bool Has(this SpellInfo_Flags type, SpellInfo_Flags value)
    {
        try
        {
            // True only if every bit of value is set: 5 has RequiresTarget (5 & 4 = 4) but not
            // InstantCast, and None is always present.
            return (type & value) == value;
        }
        catch { return false; }
    }

    public static bool Is(this SpellInfo_Flags type, SpellInfo_Flags value)
    {
        try
        {
            return type == value;
        }
        catch { return false; }
    }

    public static SpellInfo_Flags Add(this SpellInfo_Flags type, SpellInfo_Flags value)
    {
        try
        {
            return type | value;
        }
        catch (Exception ex)
        {
            throw new ArgumentException(string.Format("Could not append value from enumerated type '{0}'.", typeof(SpellInfo_Flags).Name), ex);
        }
    }

    public static SpellInfo_Flags Remove(this SpellInfo_Flags type, SpellInfo_Flags value)
    {
        try
        {
            // Clears value's bits: removing Passive from 5 leaves 4.
            return type & ~value;
        }
        catch (Exception ex)
        {
            throw new ArgumentException(string.Format("Could not remove value from enumerated type '{0}'.", typeof(SpellInfo_Flags).Name), ex);
        }
    }
}
