/*
 * Command codes as int constants: 3 reads holding registers, 6 presets one register, as in Modbus.
 */
namespace RunModule {
    internal static class TypeCommand {
        internal const int ReadHoldingRegisters = 3;
        internal const int PresetSingleRegister = 6;
    }
}
