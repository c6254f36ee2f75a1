// Stand-in for the DotNetBar enumerations: only the values the suite uses (plus a neutral default where one is needed).
namespace DevComponents.DotNetBar
{
    public enum eDotNetBarStyle { StyleManagerControlled, Office2007, OfficeXP }

    public enum eColorSchemePart { PanelText, PanelBorder, BarDockedBorder, ItemText, PanelBackground, PanelBackground2 }

    public enum eCornerType { Square, Rounded }

    public enum eButtonColor { OrangeWithBackground, BlueWithBackground, Blue }

    public enum eStyle { Office2007Black }

    [System.Flags]
    public enum eAmbientSettings { None = 0 }

    public enum eProgressItemType { Standard, Marquee }

    public enum eStyleTextAlignment { Near, Center }

    public enum eBackgroundImagePosition { Zoom, Center }

    public enum eBorderType { None, SingleLine }

    public enum eStyleBorderType { Solid }

    public enum eShortcut { F2 }
}
