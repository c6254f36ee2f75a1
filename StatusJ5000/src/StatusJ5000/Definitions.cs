/*
 * Declares shared enums and delegate types: the selectable languages, with display names written
 * in each language's own script, the outcome codes of an update, and callback signatures that take
 * no arguments except one that takes a bool.
 */
using System.ComponentModel;
using System.Resources;

using VelveRa;

namespace StatusJ5000
{
    /// <summary>
    /// Values start at 1, so the default value 0 matches no named language.
    /// </summary>
    public enum Languages
    {
        [System.ComponentModel.Description("English")]
        English = 1,

        [System.ComponentModel.Description("Deutsch")]
        German = 2,

        [System.ComponentModel.Description("Español")]
        Spanish = 3,

        [System.ComponentModel.Description("Français")]
        French = 4,

        [System.ComponentModel.Description("Italiano")]
        Italian = 5,

        [System.ComponentModel.Description("Nederlands")]
        Dutch = 6,

        [System.ComponentModel.Description("日本語")]
        Japanese = 7,

        [System.ComponentModel.Description("中文(简体)")]
        ChineseSimp = 8,

        [System.ComponentModel.Description("한국어")]
        Korean = 9,

        [System.ComponentModel.Description("繁體中文")]
        ChineseTrad = 10
    }

    /// <summary>
    /// Unknown is 0, so an UpdateCode left at its default value reads as Unknown.
    /// </summary>
    public enum UpdateCode
    {
        Unknown = 0,
        NoUpdate = 1,
        UpdateNoReboot = 2,
        UpdateRebootRequired = 3
    }

    public delegate void AlignmentProcessed();
    public delegate void CartridgeChanged();
    public delegate void UpdateStringsDelegate();
    public delegate void CloseApplication();
    public delegate void FirstLaunchTabsDelegate(bool enable);
}
