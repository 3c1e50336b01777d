/*
 * Maps numeric node type codes, given as ushort, to fixed descriptor objects that each hold a
 * category string, a display name taken from the project's resources, and a marker string. All
 * descriptors are built once in a static dictionary when the class is first used. GetByNodeType is
 * the only way to obtain one, and for codes missing from the table it falls back to a single
 * shared descriptor. Callers then read the fields directly or ask LinkedTable, which gives "LINKS"
 * or null based only on the category. No descriptor is changed after it is built, so every caller
 * receives the same instances.
 */
using System.Collections.Generic;

using RunModule.talnemex_run.Properties;

namespace RunModule.talnemex_run.Config
{
    /// <summary>
    /// Only this class can create instances, because the constructor is private. The table entries
    /// plus the fallback are therefore the complete set a caller can ever receive. Each table entry
    /// is a separate object, so two codes with identical field values still return different
    /// references. Compare CoreType, Name or Marker rather than comparing references.
    /// </summary>
    internal class ConfigElementInfo
    {
        // READONLY
        private static readonly ConfigElementInfo _infoUnknown = new ConfigElementInfo(string.Empty, Resources.NodeType_Unknown, "talnemex_0");
        /// <summary>
        /// Lookup table keyed by node type code. The collection initializer calls Add for each
        /// pair, so listing a key that is already present throws during static initialization. The
        /// class then fails to load, and every later use of it raises a
        /// TypeInitializationException. Keys are ushort, so codes above 65535 cannot appear. The
        /// grouping and order in the source have no effect on lookup. Entries that omit the third
        /// argument get an empty marker from the constructor default, for example 101, 102, 107,
        /// 300 and 336. Entries 108 and 147 pass string.Empty explicitly for both name and marker.
        /// </summary>
        private static readonly Dictionary<ushort, ConfigElementInfo> _infoList = new Dictionary<ushort, ConfigElementInfo>
        {
            // сборки прибора
            { 101, new ConfigElementInfo("TALNEMEX", Resources.NodeType_101) },
            { 102, new ConfigElementInfo("TALNEMEX_SEGMENT", Resources.NodeType_102) },

            // радиорасширители
            {  91, new ConfigElementInfo("TALNEMEX_RROP_I",     Resources.NodeType_91, "talnemex_14") },
            {  68, new ConfigElementInfo("TALNEMEX_RROP_I",     Resources.NodeType_96, "talnemex_14") },
            {  95, new ConfigElementInfo("TALNEMEX_RROP_RADIO", Resources.NodeType_95, "talnemex_14") },
            {  96, new ConfigElementInfo("TALNEMEX_RROP_RADIO", Resources.NodeType_96, "talnemex_14") },
            {  97, new ConfigElementInfo("TALNEMEX_RROP_RADIO", Resources.NodeType_97, "talnemex_14") },
            { 156, new ConfigElementInfo("TALNEMEX_RROP_RADIO", Resources.NodeType_156, "talnemex_14") },
            { 179, new ConfigElementInfo("TALNEMEX_RROP_RADIO", Resources.NodeType_179, "talnemex_14") },
            {  98, new ConfigElementInfo("TALNEMEX_RROP_RADIO", Resources.NodeType_98, "talnemex_14") },
            { 121, new ConfigElementInfo("TALNEMEX_RROP_RADIO_RELAY", Resources.NodeType_121, "talnemex_17") },
            { 122, new ConfigElementInfo("TALNEMEX_RROP_RADIO_RELAY", Resources.NodeType_122, "talnemex_17") },
            { 123, new ConfigElementInfo("TALNEMEX_RROP_RADIO_RELAY", Resources.NodeType_123, "talnemex_17") },
            { 159, new ConfigElementInfo("TALNEMEX_RROP_RADIO_RELAY", Resources.NodeType_159, "talnemex_17") },
            { 160, new ConfigElementInfo("TALNEMEX_RROP_RADIO_RELAY", Resources.NodeType_160, "talnemex_17") },
            { 161, new ConfigElementInfo("TALNEMEX_RROP_RADIO_INPUT", Resources.NodeType_161, "talnemex_20") },
            { 162, new ConfigElementInfo("TALNEMEX_RROP_RADIO_INPUT", Resources.NodeType_162, "talnemex_20") },

            // радиоустройства
            {   3, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_3, "talnemex_7") },
            {   4, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_4, "talnemex_7") },
            {   6, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_6, "talnemex_6") },
            { 194, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_194, "talnemex_7") },
            {  16, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_16, "talnemex_6") },
            {  13, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_13, "talnemex_4") },
            {  23, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_23, "talnemex_3") },
            {  24, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_24, "talnemex_3") },
            {  14, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_14, "talnemex_2") },
            {  15, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_15, "talnemex_2") },
            {  17, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_17, "talnemex_2") },
            { 181, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_181, "talnemex_20") },
            {   7, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_7, "talnemex_8") },
            {   8, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_8, "talnemex_8") },
            {   9, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_9, "talnemex_8") },
            {  10, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_10, "talnemex_9") },
            { 197, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_197, "talnemex_8") },
            {  34, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_34, "talnemex_12") },
            {  46, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_46, "talnemex_12") },
            { 191, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_191, "talnemex_12") },
            {  12, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_12, "talnemex_8") },
            {  11, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_11, "talnemex_5") },
            {  20, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_20, "talnemex_10") },
            {  21, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_21, "talnemex_10") },
            {  18, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_18, "talnemex_15") },
            {  19, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_19, "talnemex_11") },
            { 193, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_193, "talnemex_11") },
            { 167, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_167, "talnemex_18") },
            {  27, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_27, "talnemex_1") },
            {  28, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_28, "talnemex_1") },
            {  44, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_44, "talnemex_11") },
            { 195, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_195, "talnemex_11") },
            {  22, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_22, "talnemex_17") },
            {  30, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_30, "talnemex_17") },
            {  35, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_35, "talnemex_17") },
            {  31, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_31, "talnemex_13") },
            {  33, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_33, "talnemex_13") },
            {  41, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_41, "talnemex_13") },
            {  42, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_42, "talnemex_13") },
            {  45, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE", Resources.NodeType_45, "talnemex_21") },
            {  47, new ConfigElementInfo("TALNEMEX_IO_RADIO_DEVICE", Resources.NodeType_47, "talnemex_16") },
            { 142, new ConfigElementInfo("TALNEMEX_IO_RADIO_DEVICE_INPUT", Resources.NodeType_142, "talnemex_20") },

            // разделы
            { 103, new ConfigElementInfo("TALNEMEX_RROP_PARTITION", Resources.NodeType_103, "talnemex_p") },
            { 110, new ConfigElementInfo("TALNEMEX_BSL240_I_PARTITION", Resources.NodeType_110, "talnemex_p") },
            { 111, new ConfigElementInfo("TALNEMEX_IO_DEVICE_PARTITION", Resources.NodeType_111, "talnemex_p") },
            { 118, new ConfigElementInfo("TALNEMEX_IO_DEVICE_PARTITION", Resources.NodeType_118, "talnemex_p") },
            { 187, new ConfigElementInfo("TALNEMEX_IO_DEVICE_PARTITION", Resources.NodeType_187, "talnemex_p") },
            { 341, new ConfigElementInfo("TALNEMEX_IO_DEVICE_PARTITION", Resources.NodeType_341, "talnemex_p") },

            // БСЛ
            {  69, new ConfigElementInfo("TALNEMEX_BSL240_I",        Resources.NodeType_69, "talnemex_14") },
            {  51, new ConfigElementInfo("TALNEMEX_BSL240_I_DEVICE", Resources.NodeType_51, "talnemex_8") },
            {  52, new ConfigElementInfo("TALNEMEX_BSL240_I_DEVICE", Resources.NodeType_52, "talnemex_8") },
            {  53, new ConfigElementInfo("TALNEMEX_BSL240_I_DEVICE", Resources.NodeType_53, "talnemex_9") },
            {  54, new ConfigElementInfo("TALNEMEX_BSL240_I_DEVICE", Resources.NodeType_54, "talnemex_9") },
            { 163, new ConfigElementInfo("TALNEMEX_BSL240_I_DEVICE", Resources.NodeType_163, "talnemex_5") },
            {  62, new ConfigElementInfo("TALNEMEX_BSL240_I_DEVICE", Resources.NodeType_62, "talnemex_10") },
            {  56, new ConfigElementInfo("TALNEMEX_BSL240_I_DEVICE", Resources.NodeType_56, "talnemex_6") },
            {  58, new ConfigElementInfo("TALNEMEX_BSL240_I_DEVICE", Resources.NodeType_58, "talnemex_3") },
            {  61, new ConfigElementInfo("TALNEMEX_BSL240_I_DEVICE", Resources.NodeType_61, "talnemex_20") },
            {  63, new ConfigElementInfo("TALNEMEX_BSL240_I_DEVICE", Resources.NodeType_63, "talnemex_4") },
            {  64, new ConfigElementInfo("TALNEMEX_BSL240_I_DEVICE", Resources.NodeType_64, "talnemex_17") },
            {  65, new ConfigElementInfo("TALNEMEX_BSL240_I_DEVICE", Resources.NodeType_65, "talnemex_17") },
            {  66, new ConfigElementInfo("TALNEMEX_BSL240_I_DEVICE", Resources.NodeType_66, "talnemex_13") },
            {  67, new ConfigElementInfo("TALNEMEX_BSL240_I_DEVICE", Resources.NodeType_67, "talnemex_21") },

            // устройства ввода-вывода
            {  70, new ConfigElementInfo("TALNEMEX_IO_DEVICE", Resources.NodeType_70, "talnemex_14") },
            {  72, new ConfigElementInfo("TALNEMEX_IO_DEVICE", Resources.NodeType_72, "talnemex_17") },
            {  73, new ConfigElementInfo("TALNEMEX_IO_DEVICE", Resources.NodeType_73, "talnemex_17") },
            {  74, new ConfigElementInfo("TALNEMEX_IO_DEVICE", Resources.NodeType_74, "talnemex_14") },
            {  75, new ConfigElementInfo("TALNEMEX_IO_DEVICE", Resources.NodeType_75, "talnemex_14") },
            { 115, new ConfigElementInfo("TALNEMEX_IO_DEVICE_RELAY", Resources.NodeType_115, "talnemex_17") },
            { 116, new ConfigElementInfo("TALNEMEX_IO_DEVICE_RELAY", Resources.NodeType_116, "talnemex_17") },
            { 132, new ConfigElementInfo("TALNEMEX_IO_DEVICE_RELAY", Resources.NodeType_132, "talnemex_17") },
            { 170, new ConfigElementInfo("TALNEMEX_IO_DEVICE_RELAY", Resources.NodeType_170, "talnemex_17") },
            { 188, new ConfigElementInfo("TALNEMEX_IO_DEVICE_RELAY", Resources.NodeType_188, "talnemex_17") },
            { 189, new ConfigElementInfo("TALNEMEX_IO_DEVICE_RELAY", Resources.NodeType_189, "talnemex_17") },
            { 190, new ConfigElementInfo("TALNEMEX_IO_DEVICE_RELAY", Resources.NodeType_190, "talnemex_17") },
            { 114, new ConfigElementInfo("TALNEMEX_IO_DEVICE_INPUT", Resources.NodeType_114, "talnemex_20") },
            { 133, new ConfigElementInfo("TALNEMEX_IO_DEVICE_INPUT", Resources.NodeType_133, "talnemex_20") },
            { 182, new ConfigElementInfo("TALNEMEX_IO_DEVICE_INPUT", Resources.NodeType_182, "talnemex_20") },
            { 183, new ConfigElementInfo("TALNEMEX_IO_DEVICE_INPUT", Resources.NodeType_183, "talnemex_8") },
            { 184, new ConfigElementInfo("TALNEMEX_IO_DEVICE_INPUT", Resources.NodeType_184, "talnemex_8") },
            { 185, new ConfigElementInfo("TALNEMEX_IO_DEVICE_INPUT", Resources.NodeType_185, "talnemex_8") },
            { 186, new ConfigElementInfo("TALNEMEX_IO_DEVICE_INPUT", Resources.NodeType_186, "talnemex_8") },

            // устройства
            {  76, new ConfigElementInfo("TALNEMEX_DEVICE", Resources.NodeType_76, "talnemex_13") },
            {  80, new ConfigElementInfo("TALNEMEX_DEVICE", Resources.NodeType_80, "talnemex_21") },
            { 157, new ConfigElementInfo("TALNEMEX_DEVICE", Resources.NodeType_157, "talnemex_21") },
            { 210, new ConfigElementInfo("TALNEMEX_DEVICE", Resources.NodeType_210, "talnemex_21") },
            { 165, new ConfigElementInfo("TALNEMEX_DEVICE", Resources.NodeType_165, "talnemex_21") },
            {  77, new ConfigElementInfo("TALNEMEX_DEVICE", Resources.NodeType_77, "talnemex_1") },
            { 180, new ConfigElementInfo("TALNEMEX_DEVICE", Resources.NodeType_180, "talnemex_1") },
            {  88, new ConfigElementInfo("TALNEMEX_DEVICE", Resources.NodeType_88, "talnemex_19") },
            {  93, new ConfigElementInfo("TALNEMEX_DEVICE", Resources.NodeType_93, "talnemex_19") },
            {  89, new ConfigElementInfo("TALNEMEX_DEVICE", Resources.NodeType_89, "talnemex_19") },
            {  94, new ConfigElementInfo("TALNEMEX_DEVICE", Resources.NodeType_94, "talnemex_19") },
            {  83, new ConfigElementInfo("TALNEMEX_DEVICE", Resources.NodeType_83, "talnemex_1") },
            {  85, new ConfigElementInfo("TALNEMEX_DEVICE", Resources.NodeType_85, "talnemex_1") },
            {  86, new ConfigElementInfo("TALNEMEX_DEVICE", Resources.NodeType_86, "talnemex_1") },
            { 169, new ConfigElementInfo("TALNEMEX_DEVICE", Resources.NodeType_169, "talnemex_1") },
            {  87, new ConfigElementInfo("TALNEMEX_DEVICE", Resources.NodeType_87, "talnemex_1") },

            // другие ТВ
            { 336, new ConfigElementInfo("TALNEMEX_DEVICE", Resources.NodeType_336) },

            // «Орион» DP
            { 104, new ConfigElementInfo("TALNEMEX_PARTITION",         Resources.NodeType_104, "talnemex_p") },
            { 105, new ConfigElementInfo("TALNEMEX_LOCAL_GROUP_PART",  Resources.NodeType_105, "talnemex_gp") },
            { 113, new ConfigElementInfo("TALNEMEX_GLOBAL_GROUP_PART", Resources.NodeType_113, "talnemex_gp") },
            { 106, new ConfigElementInfo("TALNEMEX_GROUP_OUTPUTS",     Resources.NodeType_106, "talnemex_go") },
            { 109, new ConfigElementInfo("TALNEMEX_GROUP_OUTPUTS",     Resources.NodeType_109, "talnemex_go") },
            { 112, new ConfigElementInfo("TALNEMEX_GROUP_OUTPUTS",     Resources.NodeType_112, "talnemex_go") },
            { 155, new ConfigElementInfo("TALNEMEX_GLOBAL_GROUP_PART", Resources.NodeType_155, "talnemex_gp") },

            // записи старых таблиц
            { 108, new ConfigElementInfo("TALNEMEX_LOCAL_USER", string.Empty, string.Empty) },
            { 147, new ConfigElementInfo("TALNEMEX_LOCAL_USER", string.Empty, string.Empty) },
            { 107, new ConfigElementInfo("TALNEMEX_USER",       Resources.NodeType_107) },

            #region «RR-I» & «RR-RP»

            // АРМ
            { 300, new ConfigElementInfo("TALNEMEX_RR_I_PRO",                Resources.NodeType_300) },

            // МДУ
            { 301, new ConfigElementInfo("TALNEMEX_BRACELETE_PRO",           Resources.NodeType_301) },

            // устройства
            { 302, new ConfigElementInfo("TALNEMEX_BRACELETE_PRO",           Resources.NodeType_302) },
            { 303, new ConfigElementInfo("TALNEMEX_BRACELETE_PRO",           Resources.NodeType_303) },
            { 304, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_RR_PRO",     Resources.NodeType_304) },
            { 306, new ConfigElementInfo("TALNEMEX_BRACELETE_PRO",           Resources.NodeType_306) },
            { 310, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_PRO",        Resources.NodeType_310) },
            { 311, new ConfigElementInfo("TALNEMEX_BRACELETE_PRO",           Resources.NodeType_311) },
            { 313, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_RR_PRO",     Resources.NodeType_313) },
            { 318, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_PRO",        Resources.NodeType_318) },
            { 319, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_PRO",        Resources.NodeType_319) },
            { 322, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_PRO",        Resources.NodeType_322) },
            { 320, new ConfigElementInfo("TALNEMEX_INOUT_PRO",               Resources.NodeType_320) },
            { 325, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_PRO",        Resources.NodeType_325) },
            { 326, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_PRO",        Resources.NodeType_326) },
            { 327, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_PRO",        Resources.NodeType_327) },
            { 328, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_PRO",        Resources.NodeType_328) },
            { 329, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_PRO",        Resources.NodeType_329) },
            { 330, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_PRO",        Resources.NodeType_330) },
            { 331, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_PRO",        Resources.NodeType_331) },
            { 332, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_PRO",        Resources.NodeType_332) },
            { 333, new ConfigElementInfo("TALNEMEX_INOUT_PRO",               Resources.NodeType_333) },
            { 334, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_RR_PRO",     Resources.NodeType_334) },
            { 338, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_PRO",        Resources.NodeType_338) },
            { 339, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_PRO",        Resources.NodeType_339) },
            { 340, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_PRO",        Resources.NodeType_340) },
            { 342, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_PRO",        Resources.NodeType_342) },
            { 345, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_PRO",        Resources.NodeType_345) },
            { 346, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_PRO",        Resources.NodeType_346) },
            { 347, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_PRO",        Resources.NodeType_347) },
            { 348, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_PRO",        Resources.NodeType_348) },
            { 350, new ConfigElementInfo("TALNEMEX_BRACELETE_PRO",           Resources.NodeType_350) },

            // РРУ
            { 351, new ConfigElementInfo("TALNEMEX_RR_I_PRO",                Resources.NodeType_351) },

            // РРУ_М
            { 352, new ConfigElementInfo("TALNEMEX_RR_I_PRO",                Resources.NodeType_352) },

            // УО
            { 353, new ConfigElementInfo("TALNEMEX_RR_I_PRO",                Resources.NodeType_353) },

            { 354, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_PRO",        Resources.NodeType_354) },
            { 356, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_PRO",        Resources.NodeType_356) },

            // УВЕО
            { 359, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_PRO",        Resources.NodeType_359) },
            { 360, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_RR_PRO",     Resources.NodeType_360) },

            { 363, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_PRO",        Resources.NodeType_363) },
            { 361, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_PRO",        Resources.NodeType_361) },
            { 362, new ConfigElementInfo("TALNEMEX_RR_I_PRO",                Resources.NodeType_362) },
            { 364, new ConfigElementInfo("TALNEMEX_BRACELETE_PRO",           Resources.NodeType_364) },
            { 365, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_PRO",        Resources.NodeType_365) },
            { 370, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_RR_PRO",     Resources.NodeType_370) },
            { 367, new ConfigElementInfo("TALNEMEX_BRACELETE_PRO",           Resources.NodeType_367) },
            { 368, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_PRO",        Resources.NodeType_368) },
            { 371, new ConfigElementInfo("TALNEMEX_BRACELETE_PRO",           Resources.NodeType_371) },
            { 372, new ConfigElementInfo("TALNEMEX_GROUP_OUTPUTS",           Resources.NodeType_372) },
            { 373, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_RR_PRO",     Resources.NodeType_373) },

            #endregion

            #region

            // датчики
            { 500, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_PRO", Resources.NodeType_500) },

            // Сигнал
            { 501, new ConfigElementInfo("TALNEMEX_RADIO_DEVICE_PRO", Resources.NodeType_501) },

            #endregion

        };
        // INTERNAL
        internal readonly string Marker;
        /// <summary>
        /// Holds whatever the matching resource property returned at the moment the table was
        /// built. Each entry reads its property once, at that moment. Later changes in what the
        /// resource lookup returns are therefore not reflected through these objects. To show a
        /// name resolved at a later time, a caller has to read the resource again rather than use
        /// this field.
        /// </summary>
        internal readonly string Name;
        /// <summary>
        /// Category string shared by many node codes. For example, dozens of radio device codes all
        /// carry TALNEMEX_RADIO_DEVICE.
        /// </summary>
        internal readonly string CoreType;

        // CTOR
        private ConfigElementInfo(string coreType, string name, string marker = "")
        {
            // No validation happens here; each value is stored exactly as given. Because the
            // marker parameter defaults to an empty string, an entry written with two arguments
            // gets an empty Marker rather than null. Across the shown table and fallback, Marker
            // is therefore never null, and readers need not null-check it.
            Name = name;
            // Marker is set independently of CoreType. Entries in the same category can carry
            // different markers: for example, TALNEMEX_RADIO_DEVICE codes 3 and 6 carry different
            // marker strings. Some categories also mix entries with and without a marker. Code
            // that needs a marker should therefore read it per entry rather than infer it from the
            // category.
            Marker = marker;
            // CoreType is the only field that LinkedTable reads. Changing an entry's category
            // string here in the table can move that code between returning "LINKS" and returning
            // null.
            CoreType = coreType;
        }

        // INTERNAL
        internal string LinkedTable
        {
            // Computed on every read rather than stored. The result depends only on the readonly
            // CoreType, so for any given instance it never changes between reads.
            get
            {
                // A C# switch on a string compares ordinally and is case-sensitive, so a CoreType
                // that differs from a label only in letter case falls through to default. Case
                // labels stacked with no statements between them all share the single return that
                // follows them.
                switch (CoreType)
                {
                    // партишоны
                    case "TALNEMEX_PARTITION":
                    // Worked example: code 110 maps to TALNEMEX_BSL240_I_PARTITION, matches this
                    // label, and returns "LINKS". Code 69, whose category is TALNEMEX_BSL240_I
                    // without the partition suffix, matches no label and returns null.
                    case "TALNEMEX_BSL240_I_PARTITION":
                    // Codes 111, 118, 187 and 341 all carry this category, so each of the four
                    // reaches "LINKS" through this single label.
                    case "TALNEMEX_IO_DEVICE_PARTITION":
                    // Only code 103 carries this category in the table, and it also returns
                    // "LINKS".
                    case "TALNEMEX_RROP_PARTITION":

                    // выходы
                    case "TALNEMEX_GROUP_OUTPUTS":

                    // Codes 113 and 155 carry this category. Counting every label in this group,
                    // exactly 14 codes in the table return "LINKS": 103, 104, 105, 106, 109, 110,
                    // 111, 112, 113, 118, 155, 187, 341 and 372. Every other listed code returns
                    // null.
                    case "TALNEMEX_GLOBAL_GROUP_PART":
                    // Code 105 is the only entry carrying this category. Without this label it
                    // would fall to default and return null, even though the global variant above
                    // returns "LINKS".
                    case "TALNEMEX_LOCAL_GROUP_PART":
                        // Membership is decided only by CoreType, not by Marker. For example, code
                        // 372 has no marker, but it is a TALNEMEX_GROUP_OUTPUTS entry, so it
                        // still returns LINKS.
                        return "LINKS";

                    // default
                    default:
                        // Reached by every category not listed above, including TALNEMEX_DEVICE,
                        // TALNEMEX_USER, all the radio device and bracelet categories, and the
                        // fallback's empty CoreType. A new category that should link must also be
                        // added as a case label here. Adding table entries alone leaves them
                        // returning null.
                        return null;
                }
            }
        }

        // PUBLIC STATIC
        public static ConfigElementInfo GetByNodeType(ushort nodeType)
        {
            // This never returns null. Unknown codes get the single shared _infoUnknown instance,
            // whose CoreType is empty, so its LinkedTable is null and its Marker is "talnemex_0".
            return _infoList.TryGetValue(nodeType, out var info) ? info : _infoUnknown;
        }

    }
}
