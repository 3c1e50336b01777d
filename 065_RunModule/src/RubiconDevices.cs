/*
 * Holds the string identifiers for device kinds as constants grouped into regions. Every value
 * except ROOT is ROOT, then an underscore, then the constant's own name; for example TCO_AP is
 * ROOT + "_TCO_AP". A new entry keeps that pattern by copying its name into the literal. The TCO
 * group follows the TCUsecases members, the PPK and KA2 groups share one set of AU suffixes, the
 * SU group pairs with NetDevTypes, and the last group follows the device codes 0x05–0x1F in
 * Protocol.
 */
namespace RunModule
{
	static class RubiconDevices
	{
		/// <summary>
		/// Every other value begins with this text and an underscore. The prefix is written out in
		/// each literal, so changing ROOT alone leaves the others unchanged.
		/// </summary>
		internal const string ROOT = "AXRBC";
		internal const string PPK = "AXRBC_PPK";
		internal const string SCRIPT = "AXRBC_SCRIPT";
		#region [TCO]
		/// <summary>
		/// There is one constant per TCUsecases member, in the same order, 25 each.
		/// TCO_DUTY_C_INPUT, TCO_RC_INPUT, TCO_LAUNCH_E_INPUT, TCO_LAUNCH_C_INPUT and TCO_AP sit
		/// where DUTY_CONTROL_INPUT, REMOTE_CONTROL_INPUT, LAUNCH_ENDS_INPUT, LAUNCH_CANCELED_INPUT
		/// and ACCESS_POINT sit in the enum. Because of this, these strings cannot be built from
		/// the enum name by prefixing alone.
		/// </summary>
		internal const string TCO_FAILURE_OUTPUT = "AXRBC_TCO_FAILURE_OUTPUT";
		internal const string TCO_TECHNO_INPUT = "AXRBC_TCO_TECHNO_INPUT";
		internal const string TCO_RESET_INPUT = "AXRBC_TCO_RESET_INPUT";
		internal const string TCO_FIRE = "AXRBC_TCO_FIRE";
		internal const string TCO_MANUAL_FIRE = "AXRBC_TCO_MANUAL_FIRE";
		internal const string TCO_FIRE1_OUTPUT = "AXRBC_TCO_FIRE1_OUTPUT";
		internal const string TCO_FIRE2_OUTPUT = "AXRBC_TCO_FIRE2_OUTPUT";
		internal const string TCO_ALARM_INPUT = "AXRBC_TCO_ALARM_INPUT";
		internal const string TCO_BUTTON_ARM = "AXRBC_TCO_BUTTON_ARM";
		internal const string TCO_BUTTON_DISARM = "AXRBC_TCO_BUTTON_DISARM";
		internal const string TCO_ALARM_OUTPUT = "AXRBC_TCO_ALARM_OUTPUT";
		internal const string TCO_ARM_OUTPUT = "AXRBC_TCO_ARM_OUTPUT";
		internal const string TCO_DUTY_C_INPUT = "AXRBC_TCO_DUTY_C_INPUT";
		internal const string TCO_EXTINGUISH_OUTPUT = "AXRBC_TCO_EXTINGUISH_OUTPUT";
		internal const string TCO_EVACUATION_OUTPUT = "AXRBC_TCO_EVACUATION_OUTPUT";
		internal const string TCO_DIRECTION = "AXRBC_TCO_DIRECTION";
		internal const string TCO_RC_INPUT = "AXRBC_TCO_RC_INPUT";
		internal const string TCO_LAUNCH_E_INPUT = "AXRBC_TCO_LAUNCH_E_INPUT";
		internal const string TCO_LAUNCH_C_INPUT = "AXRBC_TCO_LAUNCH_C_INPUT";
		internal const string TCO_FAILURE_INPUT = "AXRBC_TCO_FAILURE_INPUT";
		internal const string TCO_ANNUNCIATOR = "AXRBC_TCO_ANNUNCIATOR";
		internal const string TCO_AREA_LINK = "AXRBC_TCO_AREA_LINK";
		internal const string TCO_READER = "AXRBC_TCO_READER";
		internal const string TCO_AP = "AXRBC_TCO_AP";
		internal const string TCO_UNIVERSAL_OUTPUT = "AXRBC_TCO_UNIVERSAL_OUTPUT";
		#endregion
		#region [PPK]
		/// <summary>
		/// PPK_TRAIN and the twenty PPK_AU_ constants are mirrored one-for-one, suffix for suffix,
		/// by KA2_TRAIN and the KA2_AU_ constants. A suffix added to one group belongs in the other
		/// as well, to keep the two matching.
		/// </summary>
		internal const string PPK_TRAIN = "AXRBC_PPK_TRAIN";
		/// <summary>
		/// The AU suffixes do not match AUTypes name for name. A2DPI_M, IR and ISM22 have no enum
		/// member of that name, and ADPI, A2RPI, A2ISM2 and ASTRA have no constant here.
		/// </summary>
		internal const string PPK_AU_A2DPI = "AXRBC_PPK_AU_A2DPI";
		internal const string PPK_AU_A2DPI_M = "AXRBC_PPK_AU_A2DPI_M";
		internal const string PPK_AU_AVI = "AXRBC_PPK_AU_AVI";
		internal const string PPK_AU_AMK = "AXRBC_PPK_AU_AMK";
		internal const string PPK_AU_AOPI = "AXRBC_PPK_AU_AOPI";
		internal const string PPK_AU_AR1 = "AXRBC_PPK_AU_AR1";
		internal const string PPK_AU_AR5 = "AXRBC_PPK_AU_AR5";
		internal const string PPK_AU_ARMINI = "AXRBC_PPK_AU_ARMINI";
		internal const string PPK_AU_ATI = "AXRBC_PPK_AU_ATI";
		internal const string PPK_AU_IR = "AXRBC_PPK_AU_IR";
		internal const string PPK_AU_IRS = "AXRBC_PPK_AU_IRS";
		internal const string PPK_AU_ISM1 = "AXRBC_PPK_AU_ISM1";
		internal const string PPK_AU_ISM2 = "AXRBC_PPK_AU_ISM2";
		internal const string PPK_AU_ISM22 = "AXRBC_PPK_AU_ISM22";
		internal const string PPK_AU_ISM220 = "AXRBC_PPK_AU_ISM220";
		internal const string PPK_AU_ISM4 = "AXRBC_PPK_AU_ISM4";
		internal const string PPK_AU_MKZ = "AXRBC_PPK_AU_MKZ";
		internal const string PPK_AU_MPT = "AXRBC_PPK_AU_MPT";
		internal const string PPK_AU_OSZ = "AXRBC_PPK_AU_OSZ";
		internal const string PPK_AU_ISM5 = "AXRBC_PPK_AU_ISM5";
		/// <summary>
		/// AREA and RULE sit in the PPK region but, like PPK and SCRIPT, carry no group prefix
		/// after ROOT.
		/// </summary>
		internal const string AREA = "AXRBC_AREA";
		internal const string RULE = "AXRBC_RULE";
		#endregion
		#region [KA2]
		/// <summary>
		/// SU_KA2 lies in this region rather than the SU one, even though it uses the SU_ prefix.
		/// </summary>
		internal const string SU_KA2 = "AXRBC_SU_KA2";
		internal const string KA2_TRAIN = "AXRBC_KA2_TRAIN";
		internal const string KA2_AU_A2DPI = "AXRBC_KA2_AU_A2DPI";
		internal const string KA2_AU_A2DPI_M = "AXRBC_KA2_AU_A2DPI_M";
		internal const string KA2_AU_AVI = "AXRBC_KA2_AU_AVI";
		internal const string KA2_AU_AMK = "AXRBC_KA2_AU_AMK";
		internal const string KA2_AU_AOPI = "AXRBC_KA2_AU_AOPI";
		internal const string KA2_AU_AR1 = "AXRBC_KA2_AU_AR1";
		internal const string KA2_AU_AR5 = "AXRBC_KA2_AU_AR5";
		internal const string KA2_AU_ARMINI = "AXRBC_KA2_AU_ARMINI";
		internal const string KA2_AU_ATI = "AXRBC_KA2_AU_ATI";
		internal const string KA2_AU_IR = "AXRBC_KA2_AU_IR";
		internal const string KA2_AU_IRS = "AXRBC_KA2_AU_IRS";
		internal const string KA2_AU_ISM1 = "AXRBC_KA2_AU_ISM1";
		internal const string KA2_AU_ISM2 = "AXRBC_KA2_AU_ISM2";
		internal const string KA2_AU_ISM22 = "AXRBC_KA2_AU_ISM22";
		internal const string KA2_AU_ISM220 = "AXRBC_KA2_AU_ISM220";
		internal const string KA2_AU_ISM4 = "AXRBC_KA2_AU_ISM4";
		internal const string KA2_AU_MKZ = "AXRBC_KA2_AU_MKZ";
		internal const string KA2_AU_MPT = "AXRBC_KA2_AU_MPT";
		internal const string KA2_AU_OSZ = "AXRBC_KA2_AU_OSZ";
		internal const string KA2_AU_ISM5 = "AXRBC_KA2_AU_ISM5";
		#endregion
		#region [SU]
		/// <summary>
		/// Not every suffix here has a NetDevTypes member of the same spelling; SU_PUO03, SU_BIS01
		/// and SU_SKUP01 are examples. So these strings cannot be derived from an enum name by
		/// prefixing alone.
		/// </summary>
		internal const string SU_KD2 = "AXRBC_SU_KD2";
		internal const string SU_BIS = "AXRBC_SU_BIS";
		internal const string SU_BIS01 = "AXRBC_SU_BIS01";
		internal const string SU_PPD01 = "AXRBC_SU_PPD01";
		internal const string SU_PPO01 = "AXRBC_SU_PPO01";
		internal const string SU_PUO03 = "AXRBC_SU_PUO03";
		internal const string SU_PUO03R = "AXRBC_SU_PUO03R";
		internal const string SU_SKIU01 = "AXRBC_SU_SKIU01";
		internal const string SU_SKIU02 = "AXRBC_SU_SKIU02";
		internal const string SU_SKSHS01 = "AXRBC_SU_SKSHS01";
		internal const string SU_SKSHS02 = "AXRBC_SU_SKSHS02";
		internal const string SU_SKSHS04 = "AXRBC_SU_SKSHS04";
		internal const string SU_SKUP01 = "AXRBC_SU_SKUP01";
		internal const string SU_IBP12 = "AXRBC_SU_IBP12";
		internal const string SU_TI = "AXRBC_SU_TI";
		internal const string SU_SKIU06 = "AXRBC_SU_SKIU06";
		internal const string SU_SKSHS16 = "AXRBC_SU_SKSHS16";
		#endregion
		#region [Ладога]
		/// <summary>
		/// The first constant stands alone. The other 27 follow the device enum from PD_RK to
		/// MK4_RK in the same order, with the _RK suffix dropped and FOTON12, FOTON19 and FOTON12B
		/// written as FOTON_12, FOTON_19 and FOTON_12B.
		/// </summary>
		internal const string LADOGA_RK = "AXRBC_LADOGA_RK";
		internal const string LADOGA_PD = "AXRBC_LADOGA_PD";
		internal const string LADOGA_MK = "AXRBC_LADOGA_MK";
		internal const string LADOGA_MK1 = "AXRBC_LADOGA_MK1";
		internal const string LADOGA_IPR = "AXRBC_LADOGA_IPR";
		internal const string LADOGA_FOTON_12 = "AXRBC_LADOGA_FOTON_12";
		internal const string LADOGA_FOTON_19 = "AXRBC_LADOGA_FOTON_19";
		internal const string LADOGA_FOTON_SH2 = "AXRBC_LADOGA_FOTON_SH2";
		internal const string LADOGA_FOTON_12B = "AXRBC_LADOGA_FOTON_12B";
		internal const string LADOGA_GLASS_3 = "AXRBC_LADOGA_GLASS_3";
		internal const string LADOGA_KTC = "AXRBC_LADOGA_KTC";
		internal const string LADOGA_PIRON8 = "AXRBC_LADOGA_PIRON8";
		internal const string LADOGA_PIRON8B = "AXRBC_LADOGA_PIRON8B";
		internal const string LADOGA_STZ = "AXRBC_LADOGA_STZ";
		internal const string LADOGA_GRAN = "AXRBC_LADOGA_GRAN";
		internal const string LADOGA_TRUBACH = "AXRBC_LADOGA_TRUBACH";
		internal const string LADOGA_TRUBACH_T = "AXRBC_LADOGA_TRUBACH_T";
		internal const string LADOGA_ZVON = "AXRBC_LADOGA_ZVON";
		internal const string LADOGA_BKV = "AXRBC_LADOGA_BKV";
		internal const string LADOGA_BRV = "AXRBC_LADOGA_BRV";
		internal const string LADOGA_KTC1 = "AXRBC_LADOGA_KTC1";
		internal const string LADOGA_MK2 = "AXRBC_LADOGA_MK2";
		internal const string LADOGA_MK3 = "AXRBC_LADOGA_MK3";
		internal const string LADOGA_PIRON_S2 = "AXRBC_LADOGA_PIRON_S2";
		internal const string LADOGA_PIRON4 = "AXRBC_LADOGA_PIRON4";
		internal const string LADOGA_PIRON5 = "AXRBC_LADOGA_PIRON5";
		internal const string LADOGA_STZ1 = "AXRBC_LADOGA_STZ1";
		internal const string LADOGA_MK4 = "AXRBC_LADOGA_MK4";
		#endregion
	}
}
