/*
 * Defines marker strings that all start with talnemex_. They tag partitions, partition groups,
 * output groups and devices numbered 0 to 21.
 */
namespace RunModule.talnemex_run
{
    internal static class StrelecMarkers
    {
        /// <summary>
        /// The partition and group markers end in letters (p, gp, go), so none of them can equal a
        /// numbered device marker such as talnemex_0.
        /// </summary>
        internal const string PARTITION = "talnemex_p";
        internal const string GROUP_PARTITIONS = "talnemex_gp";
        internal const string GROUP_OUTPUTS = "talnemex_go";
        /// <summary>
        /// DEVICE0 to DEVICE21 follow the pattern "talnemex_" plus the index, so a value can be
        /// built from a number only while this pattern holds.
        /// </summary>
        internal const string DEVICE0 = "talnemex_0";
        internal const string DEVICE1 = "talnemex_1";
        internal const string DEVICE2 = "talnemex_2";
        internal const string DEVICE3 = "talnemex_3";
        internal const string DEVICE4 = "talnemex_4";
        internal const string DEVICE5 = "talnemex_5";
        internal const string DEVICE6 = "talnemex_6";
        internal const string DEVICE7 = "talnemex_7";
        internal const string DEVICE8 = "talnemex_8";
        internal const string DEVICE9 = "talnemex_9";
        internal const string DEVICE10 = "talnemex_10";
        internal const string DEVICE11 = "talnemex_11";
        internal const string DEVICE12 = "talnemex_12";
        internal const string DEVICE13 = "talnemex_13";
        internal const string DEVICE14 = "talnemex_14";
        internal const string DEVICE15 = "talnemex_15";
        internal const string DEVICE16 = "talnemex_16";
        internal const string DEVICE17 = "talnemex_17";
        internal const string DEVICE18 = "talnemex_18";
        internal const string DEVICE19 = "talnemex_19";
        internal const string DEVICE20 = "talnemex_20";
        /// <summary>
        /// Device markers stop at index 21, giving 22 markers with indexes 0 through 21.
        /// </summary>
        internal const string DEVICE21 = "talnemex_21";
    }
}
