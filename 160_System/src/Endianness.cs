/*
 * Byte-order choice; Native, the default zero value, means the host's own order.
 */
namespace System
{
    public enum Endianness
    {
        Native = 0,
        Big = 1,
        Little = 2
    }
}
