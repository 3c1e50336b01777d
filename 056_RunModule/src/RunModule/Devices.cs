/*
 * Names the driver's device kinds, each with the SDK_ORION prefix, from ROOT through PORT, PULT,
 * ZONE, PARTITION, GROUP and DEVICE to the plain and ACS reader, relay and input kinds.
 */
namespace RunModule
{
    internal static class Devices
    {
        internal const string ROOT = "SDK_ORION";
        internal const string PORT = "SDK_ORION_PORT";
        internal const string PULT = "SDK_ORION_PULT";
        internal const string PULT_READER = "SDK_ORION_PULT_READER";
        internal const string ZONE = "SDK_ORION_ZONE";
        internal const string AL_RULE = "SDK_ORION_AL_RULE";
        internal const string PARTITION = "SDK_ORION_PART";
        internal const string GROUP = "SDK_ORION_GROUP";
        internal const string DEVICE = "SDK_ORION_DEVICE";
        internal const string READER = "SDK_ORION_READER";
        internal const string RELAY = "SDK_ORION_RELAY";
        internal const string INPUT = "SDK_ORION_INPUT";
        internal const string ACS = "SDK_ORION_ACS";
        internal const string ACS_READER = "SDK_ORION_ACS_READER";
        internal const string ACS_RELAY = "SDK_ORION_ACS_RELAY";
        internal const string ACS_INPUT = "SDK_ORION_ACS_INPUT";

        /// <summary>
        /// These short values lack the SDK_ORION prefix and share their text with the PARTS,
        /// GROUPS, RELAYS and READERS keys in Consts.
        /// </summary>
        internal const string EX_INPUTS = "INPUTS";
        internal const string EX_RELAYS = "RELAYS";
        internal const string EX_READERS = "READERS";
        internal const string EX_PARTS = "PARTS";
        internal const string EX_GROUPS = "GROUPS";
    }
}
