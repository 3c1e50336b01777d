/*
 * Unit activity status as a protobuf enum. Zero is the unspecified default, so a status left unset
 * reads as unspecified rather than active or inactive.
 */
namespace Drivers.Ixraren.V2
{
    public enum EUnitStatus {
        /// <summary>Если статус не указан (при получении)</summary>
        [global::Google.Protobuf.Reflection.OriginalName("UNIT_STATUS_UNSPECIFIED")] UnitStatusUnspecified = 0,
        [global::Google.Protobuf.Reflection.OriginalName("UNIT_STATUS_ACTIVE")] UnitStatusActive = 1,
        [global::Google.Protobuf.Reflection.OriginalName("UNIT_STATUS_INACTIVE")] UnitStatusInactive = 2,
    }
}
