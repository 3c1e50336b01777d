using Brivimex.Mifare.Resources;
using System.Runtime.Serialization;

namespace Brivimex.Mifare
{
    /// <summary>
    /// MIFARE Classic mode type.
    /// </summary>
    public enum MifareClassicModeType
    {
        /// <summary>
        /// Disabled.
        /// </summary>
        [TitleLocalized(typeof(MifareClassicModeTypeTitle))]
        [EnumMember(Value = "disabled")]
        Disabled = 0,
        /// <summary>
        /// UID
        /// </summary>
        [TitleLocalized(typeof(MifareClassicModeTypeTitle))]
        [EnumMember(Value = "uid")]
        UID = 1,
        /// <summary>
        /// UID + Keys protection
        /// </summary>
        [TitleLocalized(typeof(MifareClassicModeTypeTitle))]
        [EnumMember(Value = "uid_protected")]
        UIDProtected = 2,
        /// <summary>
        /// UID + Keys + Brivimex protection
        /// </summary>
        [TitleLocalized(typeof(MifareClassicModeTypeTitle))]
        [EnumMember(Value = "brivimex_protected")]
        BrivimexProtected = 3,
        [TitleLocalized(typeof(MifareClassicModeTypeTitle))]
        [EnumMember(Value = "auto")]
        Auto = 4,
        [TitleLocalized(typeof(MifareClassicModeTypeTitle))]
        [EnumMember(Value = "mfc_preffered_sector_a")]
        MFCPrefferedSectorA = 5,
    }
}
