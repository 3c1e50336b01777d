/*
 * Lists the kinds of credential identifier, giving each a fixed integer and a serialized string.
 */
using System.Runtime.Serialization;

namespace Brivimex.AccessControl
{
    public enum IdentifierType
    {
        /// <summary>
        /// Card takes 0, so default(IdentifierType) reads as Card. Unlike IdentifierMediaType, this
        /// enum has no Undefined member to mark an unset value.
        /// </summary>
        [EnumMember(Value = "card")]
        [TitleLocalized(typeof(Resources.IdentifierTypeTitle))]
        Card = 0,

        [EnumMember(Value = "qr_brivimex")]
        [TitleLocalized(typeof(Resources.IdentifierTypeTitle))]
        QrBrivimex = 1,

        [EnumMember(Value = "license_plate")]
        [TitleLocalized(typeof(Resources.IdentifierTypeTitle))]
        LicensePlate = 2,

        [EnumMember(Value = "face_id")]
        [TitleLocalized(typeof(Resources.IdentifierTypeTitle))]
        FaceID = 3,

        [EnumMember(Value = "iris_vzor")]
        [TitleLocalized(typeof(Resources.IdentifierTypeTitle))]
        IrisVzor = 4,

        [EnumMember(Value = "fingerprint_zk")]
        [TitleLocalized(typeof(Resources.IdentifierTypeTitle))]
        FingerprintZK = 5,
    }
}
