/*
 * Sequential codes 1 to 5, not flags; each value names one output kind.
 */
namespace RunModule {
    internal enum StateEnumBioDevicesOutput : ushort {
        FAD = 1,
        FPE = 2,
        FBRE = 3,
        FWRE = 4,
        GENERAL_OUTPUT = 5
    }
}
