/*
 * Access-rule model for a card. It holds flag-based card rights, a commissioning type, and whether
 * its time zone is a day or a week one. It also carries a rule number, a zone number and a
 * time-zone position. GetAlways builds a default rule set.
 */
namespace dralaria.driver.perco.module.api.model.v2.access_data.user;

[Flags]
internal enum CardRight : byte {
    Access = 0,
    CommissioningCard1 = 1,
    CommissioningCard2 = 2,
    AccessAndCommissioning12 = 3,
    AccessAndGuard = 4,
    APB = 8,
    Verify = 16,
    IsBlocked = 32,
}

internal enum CommissionType : byte {
    NotCommission = 0,
    CommissionCard1 = 1,
    CommissionCard2 = 2,
    NotUsed = 3
}

internal enum TypeTime : byte {
    TZDay = 0,
    TZWeek = 1,
}

internal class PercoRule {
    internal byte Number { get; private set; }

    internal TypeTime TypeTime { get; set; }
    internal CommissionType CommissionType { get; set; }
    internal byte ZoneNumber { get; set; }
    internal byte PositionTZ { get; set; }
    internal CardRight CardRight { get; set; }

    internal PercoRule(byte number) { Number = number; }

    internal static IEnumerable<PercoRule> GetAlways(CardRight cr = CardRight.Access, CommissionType ct = CommissionType.NotCommission) {
        // Yields twelve rules numbered 1 to 12. Each uses day time-zone position 1 and zone 0,
        // with the given rights and commissioning type.
        for (byte i = 0x01; i < 13; i++)
            yield return new PercoRule(i) { CardRight = cr, CommissionType = ct, PositionTZ = 1, TypeTime = TypeTime.TZDay, ZoneNumber = 0 };
    }
}
