/*
 * Lists the physical media a credential identifier can be carried on, giving each member a fixed
 * integer and an EnumMember string for serialization. Every integer is written out, so reordering
 * members changes nothing. Renaming a member leaves its serialized string alone, but changing an
 * EnumMember value or a number changes what is written and read back. Every member except
 * Undefined points TitleLocalized at the same resource type.
 */
using System.Runtime.Serialization;

namespace Brivimex.AccessControl
{
    public enum IdentifierMediaType
    {
        /// <summary>
        /// Undefined is 0, the value of any unset field, and it is the one member with no
        /// TitleLocalized.
        /// </summary>
        [EnumMember(Value = "undefined")]
        Undefined = 0,

        [EnumMember(Value = "iso14443a")]
        [TitleLocalized(typeof(Resources.IdentifierMediaTypeTitle))]
        ISO14443A = 1,

        /// <summary>
        /// Serialized strings need not match member names: EmMarine is written as "em", and the
        /// Mifare members use an "mf_" prefix.
        /// </summary>
        [EnumMember(Value = "em")]
        [TitleLocalized(typeof(Resources.IdentifierMediaTypeTitle))]
        EmMarine = 2,

        [EnumMember(Value = "hid")]
        [TitleLocalized(typeof(Resources.IdentifierMediaTypeTitle))]
        HID = 3,

        [EnumMember(Value = "dallas")]
        [TitleLocalized(typeof(Resources.IdentifierMediaTypeTitle))]
        Dallas = 4,

        [EnumMember(Value = "checkpoint")]
        [TitleLocalized(typeof(Resources.IdentifierMediaTypeTitle))]
        Checkpoint = 5,

        [EnumMember(Value = "text")]
        [TitleLocalized(typeof(Resources.IdentifierMediaTypeTitle))]
        Text = 6,

        [EnumMember(Value = "cotag")]
        [TitleLocalized(typeof(Resources.IdentifierMediaTypeTitle))]
        Cotag = 7,

        [EnumMember(Value = "ixdalin")]
        [TitleLocalized(typeof(Resources.IdentifierMediaTypeTitle))]
        Ixdalin = 8,

        [EnumMember(Value = "iso14443b")]
        [TitleLocalized(typeof(Resources.IdentifierMediaTypeTitle))]
        ISO14443B = 9,

        [EnumMember(Value = "mf_classic")]
        [TitleLocalized(typeof(Resources.IdentifierMediaTypeTitle))]
        MifareClassic = 10,

        [EnumMember(Value = "mf_plus")]
        [TitleLocalized(typeof(Resources.IdentifierMediaTypeTitle))]
        MifarePlus = 11,

        [EnumMember(Value = "mf_ultralight")]
        [TitleLocalized(typeof(Resources.IdentifierMediaTypeTitle))]
        MifareUltralight = 12,

        [EnumMember(Value = "mf_plus_empty")]
        [TitleLocalized(typeof(Resources.IdentifierMediaTypeTitle))]
        MifarePlusEmpty = 13,

        [EnumMember(Value = "pan")]
        [TitleLocalized(typeof(Resources.IdentifierMediaTypeTitle))]
        Pan = 14,

        [EnumMember(Value = "icode")]
        [TitleLocalized(typeof(Resources.IdentifierMediaTypeTitle))]
        ICode = 15

    }


}
