namespace VelveRa
{
    /// <summary>
    /// Ink level in percent and brand of each cartridge; public fields, filled by reference.
    /// </summary>
    public class Cartridge
    {
        public int InkLevelCyan;
        public int InkLevelMagenta;
        public int InkLevelYellow;
        public int InkLevelBlack;
        public string BrandCyan;
        public string BrandMagenta;
        public string BrandYellow;
        public string BrandBlack;
    }

    /// <summary>
    /// Ink drops each colour used for the last print job.
    /// </summary>
    public class CartridgeDropCount
    {
        public uint CyanJobDropCount;
        public uint MagentaJobDropCount;
        public uint YellowJobDropCount;
        public uint BlackJobDropCount;
    }
}
