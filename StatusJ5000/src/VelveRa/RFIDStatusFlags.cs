/*
 * Holds RFID reader status bits in one byte, and several bits can be set together.
 */
using System;

namespace VelveRa
{
    [Flags]
    internal enum RFIDStatusFlags : byte
    {
        RFIDREADER_TAG_FOUND = 0x01,
        RFIDREADER_TAG_EMPTY = 0x02,
        RFIDREADER_TAG_INVALID = 0x10,
        RFIDREADER_UPDATE_PENDING = 0x40,
        RRIDREADER_COMMUNICATION_ESTABLISHED = 0x80
    };
}
