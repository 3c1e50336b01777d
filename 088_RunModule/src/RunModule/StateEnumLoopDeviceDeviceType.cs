/*
 * Sequential codes 1 to 7, each naming a single loop device type, not bit flags.
 */
namespace RunModule {
    internal enum StateEnumLoopDeviceDeviceType : ushort {
        HEAT_DETECTOR = 1,
        SMOKE_DETECTOR = 2,
        MANUAL_CALL_POINT = 3,
        COMBINED_DETECTOR = 4,
        GAS_DETECTOR = 5,
        INPUT_OUTPUT_DEVICE = 6,
        SOUNDER_DEVICE = 7
    }
}
