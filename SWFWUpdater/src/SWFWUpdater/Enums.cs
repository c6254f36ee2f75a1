/*
 * Enums for update kinds, update outcomes and languages. Languages is uint-based, and Last shares
 * ChineseTrad's value 10, the highest member.
 */
namespace SWFWUpdater
{
    public enum UpdateType
    {
        None,
        SoftwareMSI,
        Firmware
    }

    public enum UpdateCode
    {
        Unknown,
        NoUpdate,
        UpdateNoRestart,
        UpdateRestartRequired
    }

    public enum Languages : uint
    {
        Unknown,
        English,
        German,
        Spanish,
        French,
        Italian,
        Dutch,
        Japanese,
        ChineseSimp,
        Korean,
        ChineseTrad,
        Last = ChineseTrad
    }
}
