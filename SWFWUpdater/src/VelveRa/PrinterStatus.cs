// ReSharper disable once CheckNamespace
namespace VelveRa
{
    #region Enums

    // ReSharper disable once UnusedMember.Local
    public enum HpError
    {
        /// <summary>
        /// Sequential codes from 0 to 22, one condition per value, so values are compared for
        /// equality, not combined as bits.
        /// </summary>
        None = 0,
        MissingPrintHead = 1,
        CartridgeOut = 2,
        PrinterFailure = 3,
        InkCartridgeFailure = 4,
        IncompatibleInk = 5,
        SetupCartridgesNeeded = 6,
        NonSetupCartridgesNeeded = 7,
        CartridgeMissing = 8,
        StartupFailed = 9,
        InkTooLowToPrime = 10,
        AntiTheft = 11,
        PrimeMotorFailure = 12,
        PrinterJam = 13,
        CarriageJam = 14,
        CoverOpen = 15,
        CalibrationRequired = 16,
        Calibrating = 17,
        MaintenanceInProgress = 18,
        CartridgeLow = 19,
        InReserveMode = 20,
        ImproperShutdown = 21,
        RealTimeClock = 22,
    }

    public enum TorlafenError
    {
        /// <summary>
        /// Each member is a single bit, so one status value can carry several errors, e.g.
        /// 0x00001400 is OutOfInk plus LowOnInk. The enum has no [Flags], so ToString of a combined
        /// value prints the number.
        /// </summary>
        None = 0x00000000,
        PaperOut = 0x00000001,
        FeedMoveError = 0x00000002,
        TofEdgeError = 0x00000004,
        HpCommError = 0x00000008,
        ModelError = 0x00000010,
        RollError = 0x00000020,
        CutterMoveError = 0x00000040,
        PaperTypeError = 0x00000080,
        CarriageServoError = 0x00000100,
        PaperServoError = 0x00000200,
        LowOnInk = 0x00000400,
        InvalidInkSupply = 0x00000800,
        OutOfInk = 0x00001000,
        PrintHeadOverTemp = 0x00002000,
        InkSupplyMissing = 0x00004000,
        PrintHeadMissing = 0x00008000,
    }

    public enum TorlafenError2
    {
        /// <summary>
        /// Separate set of single-bit values, used like TorlafenError. For example, 0x0000000A is
        /// UnrecoverableHPError plus FeedCableError.
        /// </summary>
        None = 0x00000000,
        HPPowerSupply = 0x00000001,
        UnrecoverableHPError = 0x00000002,
        InvalidHPHeadData = 0x00000004,
        FeedCableError = 0x00000008,
    }

    /// <summary>
    /// [Flags] and byte-sized, so one status byte combines these bits, e.g. 0x81 is a found tag
    /// with communication established. Bits 0x04, 0x08 and 0x20 have no name here.
    /// </summary>
    [System.Flags]
    internal enum RFIDStatusFlags : byte
    {
        RFIDREADER_TAG_FOUND = 0x01,
        RFIDREADER_TAG_EMPTY = 0x02,
        RFIDREADER_TAG_INVALID = 0x10,
        RFIDREADER_UPDATE_PENDING = 0x40,
        RRIDREADER_COMMUNICATION_ESTABLISHED = 0x80,
    }

    public enum PrinterState
    {
        Connected,
        Offline
    }

    #endregion

}
