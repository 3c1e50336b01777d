/*
 * Builds a flat set of compile-time string constants in which every value starts with the ROOT
 * prefix. Most are ROOT plus an underscore and a suffix, and some extend an earlier constant in
 * chains up to three levels deep. Because constant interpolation resolves entirely at compile
 * time, each value is a literal that can be used anywhere a constant is required. Changing an
 * inner constant changes every constant built on it.
 */
namespace Notices;


internal static class Objects
{
	/// <summary>
	/// Every other constant here is derived from this one, so editing it renames them all. For
	/// example, CHANNEL becomes "AX_RBCR_CHANNEL".
	/// </summary>
	internal const String ROOT = "AX_RBCR";

	/// <summary>
	/// Each part of a constant interpolated string must itself be a const String, which keeps this
	/// value a true compile-time constant.
	/// </summary>
	internal const String CHANNEL = $"{ROOT}_CHANNEL";
	internal const String PPK = $"{ROOT}_PPK";
	internal const String RING_MODULE = $"{ROOT}_RING_MODULE";
	internal const String LOGGER = $"{ROOT}_LOGGER";

	internal const String RING = $"{ROOT}_RING";
	internal const String FIRE_AREA = $"{ROOT}_FIRE_AREA";
	/// <summary>
	/// Built on FIRE_AREA rather than ROOT, so the result is "AX_RBCR_FIRE_AREA_EXT".
	/// </summary>
	internal const String FIRE_AREA_EXT = $"{FIRE_AREA}_EXT";
	internal const String FIRE_SENSOR_LINK = $"{ROOT}_FIRE_SENSOR_LINK";
	internal const String FIRE_MCP_LINK = $"{ROOT}_FIRE_MCP_LINK";
	internal const String ANNUNCIATOR_LINK = $"{ROOT}_ANNUNCIATOR_LINK";
	internal const String FAULT_INPUT_LINK = $"{ROOT}_FAULT_INPUT_LINK";
	internal const String DIRECTION_LINK = $"{ROOT}_DIRECTION_LINK";
	internal const String RESET_INPUT_LINK = $"{ROOT}_RESET_INPUT_LINK";
	internal const String RELAY_LINK = $"{ROOT}_RELAY_LINK";
	/// <summary>
	/// Chained from RELAY_LINK, giving "AX_RBCR_RELAY_LINK_EXT".
	/// </summary>
	internal const String RELAY_LINK_EXT = $"{RELAY_LINK}_EXT";
	internal const String TECH_INPUT_LINK = $"{ROOT}_TECH_INPUT_LINK";

	internal const String UPS = $"{ROOT}_UPS";
	internal const String UPS_BATTERY = $"{ROOT}_UPS_BATTERY";
	internal const String UPS_POWER = $"{ROOT}_UPS_POWER";

	internal const String OUT_MODULE = $"{ROOT}_OUT_MODULE";
	internal const String OUT_OUTPUT = $"{ROOT}_OUT_OUTPUT";
	internal const String OUT_TAMPER = $"{ROOT}_OUT_TAMPER";

	internal const String OUT_BISM3 = $"{ROOT}_OUT_BISM3";
	/// <summary>
	/// Nested names stack their suffixes in order. This one is "AX_RBCR_OUT_BISM3_BISM1", and the
	/// LED entry below adds "_LED" to it.
	/// </summary>
	internal const String OUT_BISM3_BISM1 = $"{OUT_BISM3}_BISM1";
	internal const String OUT_BISM3_BISM1_LED = $"{OUT_BISM3_BISM1}_LED";

	internal const String OUT_BISM2 = $"{ROOT}_OUT_BISM2";
	internal const String OUT_BISM2_BISM1 = $"{OUT_BISM2}_BISM1";
	internal const String OUT_BISM2_BISM1_LED = $"{OUT_BISM2_BISM1}_LED";
	/// <summary>
	/// Hangs directly off OUT_BISM2, giving "AX_RBCR_OUT_BISM2_DIR".
	/// </summary>
	internal const String OUT_BISM2_DIR = $"{OUT_BISM2}_DIR";

	internal const String OUT_BISM = $"{ROOT}_OUT_BISM";
	internal const String OUT_BISM_BISM1 = $"{OUT_BISM}_BISM1";
	internal const String OUT_BISM_BISM1_LED = $"{OUT_BISM_BISM1}_LED";
	/// <summary>
	/// OUT_BISM_LED ("AX_RBCR_OUT_BISM_LED") and OUT_BISM_BISM1_LED ("AX_RBCR_OUT_BISM_BISM1_LED")
	/// are distinct values.
	/// </summary>
	internal const String OUT_BISM_LED = $"{OUT_BISM}_LED";
	internal const String AL_MODULE = $"{ROOT}_AL_MODULE";

	internal const String AL_AL = $"{ROOT}_AL_AL";

	internal const String AL_AXDPI = $"{ROOT}_AL_AXDPI";

	internal const String AL_ARMINI = $"{ROOT}_AL_ARMINI";
	internal const String AL_ARMINI_IN = $"{AL_ARMINI}_IN";
	/// <summary>
	/// Two levels of nesting give "AX_RBCR_AL_ARMINI_IN_SENS".
	/// </summary>
	internal const String AL_ARMINI_IN_SENS = $"{AL_ARMINI_IN}_SENS";

	internal const String AL_ISM1 = $"{ROOT}_AL_ISM1";
	internal const String AL_ISM1_ISO = $"{AL_ISM1}_ISO";
	internal const String AL_ISM1_TAMPER = $"{AL_ISM1}_TAMPER";
	internal const String AL_ISM1_RELAY = $"{AL_ISM1}_RELAY";
	internal const String AL_ISM1_IN = $"{AL_ISM1}_IN";
	/// <summary>
	/// Derived through AL_ISM1_IN, so the value is "AX_RBCR_AL_ISM1_IN_SENS". The ISM2, ISM4 and
	/// ISM5 groups follow the same pattern.
	/// </summary>
	internal const String AL_ISM1_IN_SENS = $"{AL_ISM1_IN}_SENS";

	internal const String AL_ISM2 = $"{ROOT}_AL_ISM2";
	internal const String AL_ISM2_ISO = $"{AL_ISM2}_ISO";
	internal const String AL_ISM2_TAMPER = $"{AL_ISM2}_TAMPER";
	internal const String AL_ISM2_RELAY = $"{AL_ISM2}_RELAY";
	internal const String AL_ISM2_IN = $"{AL_ISM2}_IN";
	internal const String AL_ISM2_IN_SENS = $"{AL_ISM2_IN}_SENS";

	internal const String AL_ISM4 = $"{ROOT}_AL_ISM4";
	internal const String AL_ISM4_ISO = $"{AL_ISM4}_ISO";
	internal const String AL_ISM4_TAMPER = $"{AL_ISM4}_TAMPER";
	internal const String AL_ISM4_RELAY = $"{AL_ISM4}_RELAY";
	internal const String AL_ISM4_IN = $"{AL_ISM4}_IN";
	internal const String AL_ISM4_IN_SENS = $"{AL_ISM4_IN}_SENS";

	internal const String AL_ISM5 = $"{ROOT}_AL_ISM5";
	internal const String AL_ISM5_TAMPER = $"{AL_ISM5}_TAMPER";
	internal const String AL_ISM5_RELAY = $"{AL_ISM5}_RELAY";
	internal const String AL_ISM5_IN = $"{AL_ISM5}_IN";
	internal const String AL_ISM5_IN_SENS = $"{AL_ISM5_IN}_SENS";

	internal const String AL_ATI = $"{ROOT}_AL_ATI";

	internal const String AL_AMK = $"{ROOT}_AL_AMK";
	internal const String AL_OSZ = $"{ROOT}_AL_OSZ";

	internal const String AL_AR1 = $"{ROOT}_AL_AR1";

	internal const String AL_MKZ = $"{ROOT}_AL_MKZ";
	internal const String AL_MKZ_ISO = $"{AL_MKZ}_ISO";
	internal const String AL_MKZ_TAMPER = $"{AL_MKZ}_TAMPER";

	internal const String AL_AR5 = $"{ROOT}_AL_AR5";
	internal const String AL_AR5_ISO = $"{AL_AR5}_ISO";
	internal const String AL_AR5_TAMPER = $"{AL_AR5}_TAMPER";
	internal const String AL_AR5_IN = $"{AL_AR5}_IN";
	/// <summary>
	/// Resolves to "AX_RBCR_AL_AR5_IN_SENS".
	/// </summary>
	internal const String AL_AR5_IN_SENS = $"{AL_AR5_IN}_SENS";

	internal const String AL_IR = $"{ROOT}_AL_IR";
	internal const String AL_IR_ISO = $"{AL_IR}_ISO";
	internal const String AL_IR_TAMPER = $"{AL_IR}_TAMPER";

	/// <summary>
	/// Resolves to "AX_RBCR_VALVE". Params, Reacts and States hold separate constants whose names
	/// carry the VALVE prefix.
	/// </summary>
	internal const String VALVE = $"{ROOT}_VALVE";
}
