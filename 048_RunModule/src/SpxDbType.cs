/*
 * Database location kinds; External (3) includes the bit set by Internal (1).
 */
namespace RunModule
{
    enum SpxDbType
    {
        Internal = 0x00000001,
        External = 0x00000003
    }
}
