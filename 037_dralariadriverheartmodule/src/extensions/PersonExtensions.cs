/*
 * Turns a person's access data into what the heart terminals take: the terminal numbers the person
 * may use, and one card record per Wiegand identifier. GetCards works out the shared values once
 * (validity window, time-zone mask and PIN) and passes them to toCardModel for each card. Every
 * card of a person therefore carries the same dates, zone and password.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dralaria.boilerplate.data.model;
using dralaria.driver.heart.module.api.interfaces;
using dralaria.driver.heart.module.models.third;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;
using Person = dralaria.boilerplate.data.model.Person;

namespace dralaria.driver.heart.module.extensions;

// ReSharper disable once InconsistentNaming
internal static class PersonExtensions
{
    #region Internal methods

    internal static IEnumerable<byte> GetPersonAccessPointNumbers(this RootNode<IHeartApi> root, Person p)
    {
        // An "everywhere" level among the person's own levels grants every terminal under the
        // root; otherwise only the child units the person owns are kept.
        if (p.AccessData.Levels.Any(x => x.IsEverywhere())) return GetAllAccessPointNumbers(root);

        return root.GetChildren().Where(x => p.IsOwner(x.Uid)).Select(x => x.GetTerminalNumber());
    }

    internal static IEnumerable<byte> GetAllAccessPointNumbers(this RootNode<IHeartApi> root)
    {
        return root.GetChildren().Select(terminal => terminal.GetTerminalNumber());
    }

    internal static IEnumerable<structAccessCard> GetCards(this Person person)
    {
        var identifiers = person.AccessData.Identifiers.Where(x => x is Identifier<Wiegand>);

        // Missing bounds fall back to yesterday and to one year from now, so a person without
        // limits still gets a valid window.
        var begin   = person.Properties.Begin   ?? DateTime.Now.AddDays(-1);
        var expired = person.Properties.Expired ?? DateTime.Now.AddYears(1);

        var tz = getTimeZone(person.AccessData);

        var pinCode = person.AccessData.Identifiers.FirstOrDefault(x => x is Identifier<Pin>);

        // Four spaces are sent when the person has no PIN; only the first PIN identifier is used.
        var password = "    ";

        if (pinCode is Identifier<Pin> pin) password = pin.Id.Code;

        return identifiers.Select(id => id.toCardModel(begin, expired, tz, password));
    }

    #endregion

    #region Private methods

    private static structAccessCard toCardModel(this IIdentifier identifier, DateTime begin, DateTime expired, string tz, string pass)
    {
        return new structAccessCard
               {
                   AccessCardNo     = getWiegand(identifier).PadLeft(12, '0'),
                   AccessStartDate  = begin.ToString("yyyyMMdd"),
                   AccessExpireDate = expired.ToString("yyyyMMdd"),
                   AccessTimeZone   = tz,
                   AccessPassWord   = pass,
                   AccessGroup      = "0",
                   HolidayStatus    = "1"
               };
    }

    private static string getWiegand(this IIdentifier id)
    {
        if (id is Identifier<Wiegand> wiegand) return ((wiegand.Id.Facility << 16) + wiegand.Id.Card).ToString();

        return string.Empty;
    }

    private static string getTimeZone(AccessData accessData)
    {
        // Inherited levels count here as well as direct ones.
        var levels = accessData.Levels.Concat(accessData.InheritLevels);

        if (levels.Any(x => x.IsEverywhere())) return "FF";

        var timezone = levels.SelectMany(level => level.AccessPoints).Select(point => point.Timezone);

        if (timezone.Any(x => x.IsAlways())) return "FF";

        // Without an always-open zone, the day bits of every interval are ORed into one byte: days
        // 0x03 and 0x10 give 0x13, sent as "13", and no intervals give "00".
        return timezone.SelectMany(x => x.Intervals)
                       .Aggregate((byte)0, (acc, interval) => (byte)(acc | (byte)interval.Days))
                       .ToString("X2");
    }

    #endregion
}
