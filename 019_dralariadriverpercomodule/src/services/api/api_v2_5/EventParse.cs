/*
 * Maps each deserialized v2.5 answer model to one EventOutput. Every mapping adds one to the
 * device number to form the address, leaves PersonUid empty and stamps Time with the current UTC
 * time at conversion, not a time taken from the message. The mappings differ in headline, resource
 * type and whether a card or a direction is carried.
 */
using dralaria.driver.perco.module.services.api.models;
using dralaria.driver.perco.module.services.transports.models.v2_5.access;

namespace dralaria.driver.perco.module.services.api.api_v2_5;

internal static class EventParse
{
    /// <summary>
    /// A personal event carries exactly one card, parsed from Id. For example, Number 0 and Id
    /// "12345" give Address 1 and Cards [12345]. A non-numeric Id, or one too large for ulong,
    /// throws from ulong.Parse and ends the event stream.
    /// </summary>
    internal static EventOutput GetEvent(this PassPersonalAnswer answer) => new()
    {
        Address = answer.Answer.Number + 1,
        Cards = new[] { ulong.Parse(answer.Answer.Id) },
        Direction = answer.Answer.Direction,
        HeadLine = "ACCESS_IN",
        ResourceType = "DRALARIA_PERCO_READER",
        PersonUid = "",
        Time = DateTime.UtcNow
    };

    /// <summary>
    /// An impersonal pass has no card, so Cards is an empty array rather than null.
    /// </summary>
    internal static EventOutput GetEvent(this PassImpersonalAnswer answer) => new()
    {
        Address = answer.Answer.Number + 1,
        Direction = answer.Answer.Direction,
        HeadLine = "ACCESS_IN",
        ResourceType = "DRALARIA_PERCO_READER",
        Cards = Array.Empty<ulong>(),
        PersonUid = "",
        Time = DateTime.UtcNow
    };

    /// <summary>
    /// A refusal gets the same headline, ACCESS_DENIED, as the pass-ban mappings below.
    /// </summary>
    internal static EventOutput GetEvent(this RefusalPersonalAnswer answer) => new()
    {
        Address = answer.Answer.Number + 1,
        Direction = answer.Answer.Direction,
        Cards = new[] { ulong.Parse(answer.Answer.Id) },
        HeadLine = "ACCESS_DENIED",
        ResourceType = "DRALARIA_PERCO_READER",
        PersonUid = "",
        Time = DateTime.UtcNow
    };

    internal static EventOutput GetEvent(this RefusalImpersonalAnswer answer) => new()
    {
        Address = answer.Answer.Number + 1,
        Direction = answer.Answer.Direction,
        HeadLine = "ACCESS_DENIED",
        ResourceType = "DRALARIA_PERCO_READER",
        Cards = Array.Empty<ulong>(),
        PersonUid = "",
        Time = DateTime.UtcNow
    };

    /// <summary>
    /// A ban is reported as ACCESS_DENIED, so consumers cannot tell it apart from a refusal.
    /// </summary>
    internal static EventOutput GetEvent(this PassBanPersonalAnswer answer) => new()
    {
        Address = answer.Answer.Number + 1,
        Direction = answer.Answer.Direction,
        Cards = new[] { ulong.Parse(answer.Answer.Id) },
        HeadLine = "ACCESS_DENIED",
        ResourceType = "DRALARIA_PERCO_READER",
        PersonUid = "",
        Time = DateTime.UtcNow
    };

    internal static EventOutput GetEvent(this PassBanImpersonalAnswer answer) => new()
    {
        Address = answer.Answer.Number + 1,
        Direction = answer.Answer.Direction,
        HeadLine = "ACCESS_DENIED",
        ResourceType = "DRALARIA_PERCO_READER",
        Cards = Array.Empty<ulong>(),
        PersonUid = "",
        Time = DateTime.UtcNow
    };

    internal static EventOutput GetEvent(this ExdevLongOpenAnswer answer) => new()
    {
        Address = answer.Answer.Number + 1,
        Direction = answer.Answer.Direction,
        HeadLine = "EXEC_NOT_CLOSED",
        ResourceType = "DRALARIA_PERCO_EXEC",
        Cards = Array.Empty<ulong>(),
        PersonUid = "",
        Time = DateTime.UtcNow
    };

    /// <summary>
    /// The headline follows the Unlock flag: true gives "UNLOCK" and false gives "LOCK".
    /// </summary>
    internal static EventOutput GetEvent(this ExdevUnlockAnswer answer) => new()
    {
        Address = answer.Answer.Number + 1,
        Direction = answer.Answer.Direction,
        HeadLine = answer.Answer.Unlock ? "UNLOCK" : "LOCK",
        ResourceType = "DRALARIA_PERCO_EXEC",
        Cards = Array.Empty<ulong>(),
        PersonUid = "",
        Time = DateTime.UtcNow
    };

    /// <summary>
    /// Input and output events set no Direction, so it keeps its default. Both share the headline
    /// "ACTIVE", which leaves the address and resource type as the only things telling them apart.
    /// </summary>
    internal static EventOutput GetEvent(this InputAnswer answer) => new()
    {
        Address = answer.Answer.Number + 1,
        HeadLine = "ACTIVE",
        ResourceType = "DRALARIA_PERCO_PAD",
        Cards = Array.Empty<ulong>(),
        PersonUid = "",
        Time = DateTime.UtcNow
    };

    internal static EventOutput GetEvent(this OutputAnswer answer) => new()
    {
        Address = answer.Answer.Number + 1,
        HeadLine = "ACTIVE",
        ResourceType = "DRALARIA_PERCO_PAD",
        Cards = Array.Empty<ulong>(),
        PersonUid = "",
        Time = DateTime.UtcNow
    };

    /// <summary>
    /// Card info carries one card parsed from Id, with the same parse failures as the personal
    /// events.
    /// </summary>
    internal static EventOutput GetEvent(this CardAnswer answer) => new()
    {
        Address = answer.Answer.Number + 1,
        HeadLine = "CARD_INFO",
        ResourceType = "DRALARIA_PERCO_READER",
        Direction = answer.Answer.Direction,
        Cards = new[] { ulong.Parse(answer.Answer.Id) },
        PersonUid = "",
        Time = DateTime.UtcNow
    };

    /// <summary>
    /// A forced opening is reported on the executive resource with no card.
    /// </summary>
    internal static EventOutput GetEvent(this BreakAnswer answer) => new()
    {
        Address = answer.Answer.Number + 1,
        HeadLine = "FORCED",
        ResourceType = "DRALARIA_PERCO_EXEC",
        Direction = answer.Answer.Direction,
        Cards = Array.Empty<ulong>(),
        PersonUid = "",
        Time = DateTime.UtcNow
    };
}
