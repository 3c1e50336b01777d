/*
 * Converts the host's data model into the request models sent to the controller API. Timezones
 * become ApiAddTimeZone records with an id chosen by the caller. Identifiers are reduced to a
 * numeric card code, and that code is merged with a person's properties and additional parameters
 * into an ApiAddCard. A change action is classified into the change group it belongs to.
 * Conversions that cannot be expressed return false with default output, so callers can skip that
 * item instead of failing.
 */
using dralaria.driver.elsys.module.api.models;
using dralaria.boilerplate.data.model;
using dralaria.primitives.poco.interfaces;
using System.Collections;



namespace dralaria.driver.elsys.module.api.extensions;



internal static class DataExtensions
{
    /// <summary>
    /// Keeps only the time of day of each interval's begin and end, dropping the date part. The day
    /// set is passed as its integer value.
    /// </summary>
    public static ApiAddTimeZone ToApiTimezone(this Timezone timezone, int id)
    {
        var intervals = timezone.Intervals
            .Select(x => new ApiTimeInterval(x.Begin.TimeOfDay, x.End.TimeOfDay, (int)x.Days))
            .ToArray();
        var alwaysTimezone = timezone.IsAlways();
        return new ApiAddTimeZone(id, alwaysTimezone, intervals);
    }

    /// <summary>
    /// Evaluated lazily, so root.GetNode runs for each access point only when the result is
    /// enumerated. An access point is kept only if its Uid resolves to a node through root.
    /// </summary>
    public static IEnumerable<AccessPoint> GetOwnAccessPoints(this IEnumerable<AccessPoint> accessPoints, IUnit root) =>
        accessPoints.Where(x => root.GetNode(x.Uid) is not null);

    

    /// <summary>
    /// Wiegand identifiers are accepted only with size 3 or 4, smart cards only when their card
    /// string parses as a long, and every other identifier type fails with code 0.
    /// </summary>
    public static bool TryConvertToCode(this IIdentifier identifier, out long code)
    {
        switch (identifier)
        {
            case Identifier<Wiegand> wiegand:
                {
                    var size = wiegand.Id.Size;
                    if (size is (3 or 4))
                    {
                        // Shifts the facility into the bits above 16 and keeps the low 16 bits of
                        // the card number. For example, facility 5 and card 1234 give 5 × 65536 +
                        // 1234 = 328914.
                        code = wiegand.Id.Card & 0xffffu | (long)wiegand.Id.Facility << 16;
                    }
                    else
                    {
                        code = 0;
                        return false;
                    }
                    break;
                }
            case Identifier<SmartCard> card:
                {
                    // The parse uses the current culture's number rules, so the card string must
                    // be a plain integer. For example, "000123" gives 123.
                    if (long.TryParse(card.Id.Card, out var result))
                    {
                        code = result;
                    }
                    else
                    {
                        code = 0;
                        return false;
                    }
                }
                break;
            default:
                code = 0;
                return false;
        }
        return true;
    }

    /// <summary>
    /// Fails without building a card when the identifier cannot be turned into a code. Otherwise
    /// the card's flags, privilege and card action come from the person's additional parameters,
    /// and its dates come from the person's properties.
    /// </summary>
    public static bool TryConvertToApiCard(this IIdentifier identifier, Person person, out ApiAddCard card)
    {
        if (!identifier.TryConvertToCode(out var code))
        {
            card = default;
            return false;
        }

        var idPin = person.AccessData.Identifiers.OfType<Identifier<Pin>>().FirstOrDefault();
        // Only the first PIN identifier is used. A PIN string that does not parse as an int is
        // sent as 0.
        var success = int.TryParse(idPin.Id.Code, out var rawPin);

        card = new ApiAddCard
        {
            Code = code,
            CardAction = person.AdditionalParams.GetCardAction(),
            NoApb = !person.Properties.Antipassback,
            PinCode = success ? rawPin : 0,
            Priv = person.AdditionalParams.GetPriv(),
            IsTempCard = person.AdditionalParams.GetIsTempCard(),
            StartDate = person.Properties.Begin,
            EndDate = person.Properties.Expired,
            Options = new()
            {
                PinAccess = person.AdditionalParams.GetPinAccess(),
                CardAccess = person.AdditionalParams.GetCardAccess(),
                PassageOnRestriction = person.AdditionalParams.GetPassageOnRestriction(),
                RuleForArm = person.AdditionalParams.GetRuleForArm(),
                RuleForDisarm = person.AdditionalParams.GetRuleForDisarm(),
                DenyPassage = person.AdditionalParams.GetDenyPassage()
            }
        };
        return true;
    }

    /// <summary>
    /// Groups an action by the kind of change it belongs to: full or partial personal database
    /// changes, controller initialization, network initialization, security configuration, or
    /// security user changes. Any action not listed returns null.
    /// </summary>
    internal static ChangeTypes? GetChangeType(this ChangeActions action)
    {
        switch (action)
        {
            case ChangeActions.DelAllCards:
            case ChangeActions.DelAllAL:
            case ChangeActions.DelAllTB:
            case ChangeActions.DelAllHolidays:
            case ChangeActions.AddCard:
            case ChangeActions.AddAL:
            case ChangeActions.AddTB:
            case ChangeActions.AddHolidays:
                return ChangeTypes.InitPersDB;
            case ChangeActions.DelAL:
            case ChangeActions.DelCard:
            case ChangeActions.UpdCard:
            case ChangeActions.DelTB:
            case ChangeActions.UpdTB:
            case ChangeActions.UpdHolidays:
            case ChangeActions.UpdAL:
                return ChangeTypes.ChangePersDB;
            case ChangeActions.InitDevice:
            case ChangeActions.InitCUAPB:
            case ChangeActions.DeleteAllOPSUsers:
            case ChangeActions.AddOPSUsers:
                return ChangeTypes.InitCU;
            case ChangeActions.InitMNAPB:
            case ChangeActions.DeleteAllMNCards:
            case ChangeActions.AddMNCards:
                return ChangeTypes.InitMN;

            case ChangeActions.ClearOPS:
            case ChangeActions.AddParts:
            case ChangeActions.AddPartGroups:
            case ChangeActions.AddReaders:
            case ChangeActions.AddPCNOuts:
            case ChangeActions.AddPCNItems:
            case ChangeActions.AddOPSZones:
            case ChangeActions.AddPartGroupItems:
            case ChangeActions.AddIndDevs:
            case ChangeActions.AddIndDevItems:
            case ChangeActions.AddWebDevices:
            case ChangeActions.ClearMNOPSUsersAndGroups:
            case ChangeActions.AddMNOPSGroups:
            case ChangeActions.AddMNOPSUsers:
            case ChangeActions.ApplyOPS:
            case ChangeActions.ApplyMNOPSUsersAndGroups:
                return ChangeTypes.InitMNOPS;

            case ChangeActions.DeleteMNOPSUsers:
            case ChangeActions.UpdMNOPSUsers:
            case ChangeActions.DeleteMNOPSGroups:
            case ChangeActions.UpdMNOPSGroup:
            case ChangeActions.DeleteCUOPSUsers:
            case ChangeActions.UpdCUOPSUsers:
                return ChangeTypes.ChangeOPS;
            default:
                return null;
        }
    }
}
