/*
 * Defines object type names. Most values are TALNEMEX_ followed by the constant's name. There are
 * three exceptions: TALNEMEX is the bare prefix, RROP_I_KSG maps to TALNEMEX_RROP_I, and LINKS
 * maps to LINKS. That last value is also the start of the LINKS.type and LINKS.id keys in
 * StrelecParams.
 */
namespace RunModule.talnemex_run
{
    internal static class StrelecObjects
    {
        /// <summary>
        /// The root type is the bare prefix itself; every other value except LINKS extends it with
        /// an underscore.
        /// </summary>
        internal const string TALNEMEX = "TALNEMEX";
        internal const string SEGMENT = "TALNEMEX_SEGMENT";
        internal const string LOCAL_GROUP_PART = "TALNEMEX_LOCAL_GROUP_PART";
        /// <summary>
        /// The value drops the _KSG part of the constant's name, so text comparisons must use
        /// TALNEMEX_RROP_I.
        /// </summary>
        internal const string RROP_I_KSG = "TALNEMEX_RROP_I";
        internal const string RROP_RADIO = "TALNEMEX_RROP_RADIO";
        internal const string RROP_PARTITION = "TALNEMEX_RROP_PARTITION";
        internal const string RROP_RADIO_RELAY = "TALNEMEX_RROP_RADIO_RELAY";
        internal const string RROP_RADIO_INPUT = "TALNEMEX_RROP_RADIO_INPUT";
        /// <summary>
        /// This value is the start of longer ones, such as TALNEMEX_RADIO_DEVICE_PRO and
        /// TALNEMEX_RADIO_DEVICE_RR_PRO. In the same way, TALNEMEX_IO_DEVICE starts
        /// TALNEMEX_IO_DEVICE_PARTITION. Only a whole-string comparison tells such types apart.
        /// </summary>
        internal const string RADIO_DEVICE = "TALNEMEX_RADIO_DEVICE";
        internal const string IO_RADIO_DEVICE = "TALNEMEX_IO_RADIO_DEVICE";
        internal const string IO_RADIO_DEVICE_INPUT = "TALNEMEX_IO_RADIO_DEVICE_INPUT";
        internal const string BSL240_I = "TALNEMEX_BSL240_I";
        internal const string BSL240_I_DEVICE = "TALNEMEX_BSL240_I_DEVICE";
        internal const string BSL240_I_PARTITION = "TALNEMEX_BSL240_I_PARTITION";
        internal const string IO_DEVICE = "TALNEMEX_IO_DEVICE";
        internal const string IO_DEVICE_PARTITION = "TALNEMEX_IO_DEVICE_PARTITION";
        internal const string IO_DEVICE_RELAY = "TALNEMEX_IO_DEVICE_RELAY";
        internal const string IO_DEVICE_INPUT = "TALNEMEX_IO_DEVICE_INPUT";
        internal const string DEVICE = "TALNEMEX_DEVICE";
        internal const string PARTITION = "TALNEMEX_PARTITION";
        internal const string GROUP_OUTPUTS = "TALNEMEX_GROUP_OUTPUTS";
        internal const string LOCAL_USER = "TALNEMEX_LOCAL_USER";
        internal const string GLOBAL_GROUP_PART = "TALNEMEX_GLOBAL_GROUP_PART";
        internal const string USER = "TALNEMEX_USER";
        /// <summary>
        /// Unlike the others, this value has no TALNEMEX_ prefix.
        /// </summary>
        internal const string LINKS = "LINKS";
        internal const string RR_I_PRO = "TALNEMEX_RR_I_PRO";
        internal const string BRACELETE_PRO = "TALNEMEX_BRACELETE_PRO";
        internal const string RADIO_DEVICE_PRO = "TALNEMEX_RADIO_DEVICE_PRO";
        internal const string RADIO_DEVICE_RR_PRO = "TALNEMEX_RADIO_DEVICE_RR_PRO";
        internal const string INOUT_PRO = "TALNEMEX_INOUT_PRO";
    }
}
