/*
 * Swaps the two bytes of a 16-bit value, e.g. 0x1234 to 0x3412.
 */
namespace Utils
{
    public static class Endian
    {
        public static ushort SwapUInt16(ushort value)
        {
            return (ushort)((value >> 8) | (value << 8));
        }
    }
}
