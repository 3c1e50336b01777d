/*
 * Plain sequential codes 1 to 7, not bit flags, so each value names one input kind.
 */
namespace RunModule {
    internal enum StateEnumBioDevicesInput : ushort {
        FIRE_INDICATION = 1,
        FBRE_CONFIRM = 2,
        FWRE_CONFIRM = 3,
        FPE_FAULT = 4,
        FPE_ACTIVATION = 5,
        EXTERNAL_FAULT = 6,
        GENERAL_INPUT = 7
    }
}
