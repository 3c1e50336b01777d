/*
 * Numeric command codes, 0x1 through 0xb in sequence, each naming an operation on a sensor, an MVA
 * input or relay, an RMU relay, or the operating mode.
 */
namespace dralaria.driver.punktir_a.module.consts;

class CommandConsts
{
	internal const int ARM_SENSOR = 0x00000001;
	internal const int DISARM_SENSOR = 0x00000002;
	internal const int ARM_MVA_INPUT = 0x00000003;
	internal const int DISARM_MVA_INPUT = 0x00000004;
	internal const int ON_MVA_RELAY = 0x00000005;
	internal const int OFF_MVA_RELAY = 0x00000006;
	internal const int SET_AUTO_MODE = 0x00000007;
	internal const int SET_MANUAL_MODE = 0x00000008;
	internal const int SET_DISTANCE_CONTROL = 0x00000009;
	internal const int ON_RMU_RELAY = 0x0000000a;
	internal const int OFF_RMU_RELAY = 0x0000000b;
}
