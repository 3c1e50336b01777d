using Brivimex.Mifare.Resources;
using System.Runtime.Serialization;

namespace Brivimex.Mifare
{
    /// <summary>
    /// MIFARE Plus mode type.
    /// </summary>
    public enum MifarePlusModeType : byte
    {
        /// <summary>
        /// Disabled.
        /// </summary>
        [TitleLocalized(typeof(MifarePlusModeTypeTitle))]
        [EnumMember(Value = "disabled")]
        Disabled = 0,
        /// <summary>
        /// UID
        /// </summary>
        [TitleLocalized(typeof(MifarePlusModeTypeTitle))]
        [EnumMember(Value = "uid")]
        UID = 1,
        /// <summary>
        /// UID + Keys protection
        /// </summary>
        [TitleLocalized(typeof(MifarePlusModeTypeTitle))]
        [EnumMember(Value = "uid_protected")]
        UIDProtected = 2,
        /// <summary>
        /// UID + Keys + Brivimex protection
        /// </summary>
        [TitleLocalized(typeof(MifarePlusModeTypeTitle))]
        [EnumMember(Value = "brivimex_protected")]
        BrivimexProtected = 3,
        /// <summary>
        /// UID + Keys + SLS Application.
        /// </summary>
        [TitleLocalized(typeof(MifarePlusModeTypeTitle))]
        [EnumMember(Value = "sls_application")]
        SLSApplication = 4,
        [TitleLocalized(typeof(MifarePlusModeTypeTitle))]
        [EnumMember(Value = "auto")]
        Auto = 5,
        [TitleLocalized(typeof(MifarePlusModeTypeTitle))]
        [EnumMember(Value = "mfp_preffered_level_3_sl3")]
        MFPPrefferedLevel_3_SL3 = 6,
    }
}
