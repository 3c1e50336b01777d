/*
 * Selects how much process detail a minidump captures, with values 1 through 4.
 */
namespace System.Diagnostics
{
    public enum MiniDumpType
    {
        MiniDumpNormal = 0x00000001,

        MiniDumpWithPrivateReadWriteMemory = 0x00000002,

        MiniDumpFilterTriage = 0x00000003,

        MiniDumpWithFullMemory = 0x00000004
    }
}
