/*
 * Defines error codes. HpError is a plain list of states, while both Torlafen enums give each
 * member its own bit so that several errors can be combined in one value.
 */
namespace VelveRa
{
    /// <summary>
    /// Members take implicit values from 0 in declared order, so inserting or reordering members
    /// renumbers the ones after them.
    /// </summary>
    public enum HpError
    {
        None,
        MissingPrintHead,
        CartridgeOut,
        PrinterFailure,
        InkCartridgeFailure,
        IncompatibleInk,
        SetupCartridgesNeeded,
        NonSetupCartridgesNeeded,
        CartridgeMissing,
        StartupFailed,
        InkTooLowToPrime,
        AntiTheft,
        PrimeMotorFailure,
        PrinterJam,
        CarriageJam,
        CoverOpen,
        CalibrationRequired,
        Calibrating,
        MaintenanceInProgress,
        CartridgeLow,
        InReserveMode,
        ImproperShutdown,
        RealTimeClock
    }

    /// <summary>
    /// Each member is one bit of a 16-bit field, so combined values are possible; for example,
    /// PaperOut | LowOnInk gives 0x0401.
    /// </summary>
    public enum TorlafenError
    {
        None = 0x0000,
        PaperOut = 0x0001,
        FeedMoveError = 0x0002,
        TofEdgeError = 0x0004,
        HpCommError = 0x0008,
        ModelError = 0x0010,
        RollError = 0x0020,
        CutterMoveError = 0x0040,
        PaperTypeError = 0x0080,
        CarriageServoError = 0x0100,
        PaperServoError = 0x0200,
        LowOnInk = 0x0400,
        InvalidInkSupply = 0x0800,
        OutOfInk = 0x1000,
        PrintHeadOverTemp = 0x2000,
        InkSupplyMissing = 0x4000,
        PrintHeadMissing = 0x8000
    }

    /// <summary>
    /// This is a separate field whose bits overlap TorlafenError's values, so the two must not be
    /// mixed.
    /// </summary>
    public enum TorlafenError2 // error2 bitfield
    {
        None	= 0x00,
		HPPowerSupply = 0x01,
		UnrecoverableHPError	= 0x02,
		InvalidHPHeadData  = 0x04,
		FeedCableError = 0x08 
    }
}
