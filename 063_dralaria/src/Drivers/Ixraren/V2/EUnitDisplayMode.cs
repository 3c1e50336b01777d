/*
 * Unit display modes with protobuf names. Values 2 and 3 are unassigned, so only 0, 1 and 4 have
 * names.
 */
namespace Drivers.Ixraren.V2
{
    public enum EUnitDisplayMode {
        [global::Google.Protobuf.Reflection.OriginalName("DM_FULL")] DmFull = 0,
        [global::Google.Protobuf.Reflection.OriginalName("DM_WITH_PROPERTIES")] DmWithProperties = 1,
        [global::Google.Protobuf.Reflection.OriginalName("DM_WITH_SUB_UNITS")] DmWithSubUnits = 4,
    }
}
