/*
 * Turns controller event messages read from a channel into PercoEvent values. EventApiV25.GetEvent
 * reads RawJson items from the reader passed to its base class, CreateEventV2_5 picks a payload
 * type from the event-type string and deserializes the JSON element into it, and an EventParse
 * extension overload maps that payload to a PercoEvent. Event types with no matching case give
 * default and are dropped from the stream. Each event is stamped with the UTC time at which it is
 * converted, and PersonUid is always left empty.
 */
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading.Channels;
using dralaria.driver.perco.module.api.impl.api_v3;
using dralaria.driver.perco.module.api.impl.data;
using dralaria.driver.perco.module.api.interfaces;
using dralaria.driver.perco.module.api.model;
using dralaria.driver.perco.module.api.model.v2.journal;
using dralaria.driver.perco.module.api.models;
using dralaria.driver.perco.module.api.models.v2_5.access;
using dralaria.driver.perco.module.interfaces.resource;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.perco.module.api.impl.api_v2_5;

/// <summary>
/// Each overload builds one PercoEvent from one payload type. Address is the payload Number plus
/// one, so a payload number 0 becomes address 1 and a number 3 becomes address 4.
/// </summary>
internal static class EventParse
{
    internal static PercoEvent GetEvent(this PassPersonalAnswer answer)
    {
        // ulong.Parse throws a FormatException if Id holds anything but digits, and an
        // OverflowException if it exceeds the ulong range. Such an exception leaves
        // CreateEventV2_5 and ends the GetEvent stream.
        return new PercoEvent
        {
            Address = answer.Answer.Number + 1,
            Cards = new[] { ulong.Parse(answer.Answer.Id) },
            Direction = answer.Answer.Direction,
            HeadLine = "ACCESS_IN",
            ResourceType = "DRALARIA_PERCO_READER",
            PersonUid = "",
            Time = DateTime.UtcNow,
        };
    }

    /// <summary>
    /// Impersonal variants carry no card number, so Cards is an empty array rather than null.
    /// </summary>
    internal static PercoEvent GetEvent(this PassImpersonalAnswer answer)
    {
        return new PercoEvent
        {
            Address = answer.Answer.Number + 1,
            Direction = answer.Answer.Direction,
            HeadLine = "ACCESS_IN",
            ResourceType = "DRALARIA_PERCO_READER",
            Cards = Array.Empty<ulong>(),
            PersonUid = "",
            Time = DateTime.UtcNow,
        };
    }

    /// <summary>
    /// Refusals and banned passes share the ACCESS_DENIED headline; callers can tell them apart
    /// only by whether Cards is empty.
    /// </summary>
    internal static PercoEvent GetEvent(this RefusalPersonalAnswer answer)
    {
        return new PercoEvent
        {
            Address = answer.Answer.Number + 1,
            Direction = answer.Answer.Direction,
            Cards = new[] { ulong.Parse(answer.Answer.Id) },
            HeadLine = "ACCESS_DENIED",
            ResourceType = "DRALARIA_PERCO_READER",
            PersonUid = "",
            Time = DateTime.UtcNow,
        };
    }

    internal static PercoEvent GetEvent(this RefusalImpersonalAnswer answer)
    {
        return new PercoEvent
        {
            Address = answer.Answer.Number + 1,
            Direction = answer.Answer.Direction,
            HeadLine = "ACCESS_DENIED",
            ResourceType = "DRALARIA_PERCO_READER",
            Cards = Array.Empty<ulong>(),
            PersonUid = "",
            Time = DateTime.UtcNow,
        };
    }

    internal static PercoEvent GetEvent(this PassBanPersonalAnswer answer)
    {
        return new PercoEvent
        {
            Address = answer.Answer.Number + 1,
            Direction = answer.Answer.Direction,
            Cards = new[] { ulong.Parse(answer.Answer.Id) },
            HeadLine = "ACCESS_DENIED",
            ResourceType = "DRALARIA_PERCO_READER",
            PersonUid = "",
            Time = DateTime.UtcNow,
        };
    }

    internal static PercoEvent GetEvent(this PassBanImpersonalAnswer answer)
    {
        return new PercoEvent
        {
            Address = answer.Answer.Number + 1,
            Direction = answer.Answer.Direction,
            HeadLine = "ACCESS_DENIED",
            ResourceType = "DRALARIA_PERCO_READER",
            Cards = Array.Empty<ulong>(),
            PersonUid = "",
            Time = DateTime.UtcNow,
        };
    }

    /// <summary>
    /// Events about the executive device use the DRALARIA_PERCO_EXEC resource type instead of the
    /// reader type.
    /// </summary>
    internal static PercoEvent GetEvent(this ExdevLongOpenAnswer answer)
    {
        return new PercoEvent
        {
            Address = answer.Answer.Number + 1,
            Direction = answer.Answer.Direction,
            HeadLine = "EXEC_NOT_CLOSED",
            ResourceType = "DRALARIA_PERCO_EXEC",
            Cards = Array.Empty<ulong>(),
            PersonUid = "",
            Time = DateTime.UtcNow,
        };
    }

    internal static PercoEvent GetEvent(this ExdevUnlockAnswer answer)
    {
        // The headline comes from the Unlock flag: true gives UNLOCK and false gives LOCK.
        return new PercoEvent
        {
            Address = answer.Answer.Number + 1,
            Direction = answer.Answer.Direction,
            HeadLine = answer.Answer.Unlock ? "UNLOCK" : "LOCK",
            ResourceType = "DRALARIA_PERCO_EXEC",
            Cards = Array.Empty<ulong>(),
            PersonUid = "",
            Time = DateTime.UtcNow,
        };
    }

    /// <summary>
    /// Input and output payloads map to the same headline and resource type. Direction is not set,
    /// so it keeps the default value of its type.
    /// </summary>
    internal static PercoEvent GetEvent(this InputAnswer answer)
    {
        return new PercoEvent()
        {
            Address = answer.Answer.Number + 1,
            HeadLine = "ACTIVATE",
            ResourceType = "DRALARIA_PERCO_PAD",
            Cards = Array.Empty<ulong>(),
            PersonUid = "",
            Time = DateTime.UtcNow,
        };
    }

    internal static PercoEvent GetEvent(this OutputAnswer answer)
    {
        return new PercoEvent()
        {
            Address = answer.Answer.Number + 1,
            HeadLine = "ACTIVATE",
            ResourceType = "DRALARIA_PERCO_PAD",
            Cards = Array.Empty<ulong>(),
            PersonUid = "",
            Time = DateTime.UtcNow,
        };
    }

    /// <summary>
    /// Card events keep the reader's direction and the single parsed card number, just as personal
    /// passes do.
    /// </summary>
    internal static PercoEvent GetEvent(this CardAnswer answer)
    {
        return new PercoEvent()
        {
            Address = answer.Answer.Number + 1,
            HeadLine = "CARD_INFO",
            ResourceType = "DRALARIA_PERCO_READER",
            Direction = answer.Answer.Direction,
            Cards = new[] { ulong.Parse(answer.Answer.Id) },
            PersonUid = "",
            Time = DateTime.UtcNow,
        };
    }

    /// <summary>
    /// Break payloads map to FORCED on the executive device and keep the payload direction.
    /// </summary>
    internal static PercoEvent GetEvent(this BreakAnswer answer)
    {
        return new PercoEvent()
        {
            Address = answer.Answer.Number + 1,
            HeadLine = "FORCED",
            ResourceType = "DRALARIA_PERCO_EXEC",
            Direction = answer.Answer.Direction,
            Cards = Array.Empty<ulong>(),
            PersonUid = "",
            Time = DateTime.UtcNow,
        };
    }
}

public class EventApiV25 : BaseApi, IEventApi
{
    public EventApiV25(ILogger logger, ChannelWriter<DataContainer<object>> writer,
        ChannelReader<RawJson> reader) : base(logger, writer, reader)
    {
    }

    /// <summary>
    /// The method is not an iterator, so the exception is thrown when it is called, not when the
    /// result is enumerated.
    /// </summary>
    public IAsyncEnumerable<IndicationID> GetIndication(IEnumerable<IIndicationMask> readers, CancellationToken token)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// The loop ends when the writer completes the channel. Cancelling the token makes ReadAllAsync
    /// throw OperationCanceledException to the consumer.
    /// </summary>
    public async IAsyncEnumerable<PercoEvent> GetEvent([EnumeratorCancellation] CancellationToken token)
    {
        Logger.LogDebug(new EventId(108, "Perco S-30"), "Events stream is setup");
        await foreach (var percoEvent in this.Reader.ReadAllAsync(token))
        {
            var ev = CreateEventV2_5(percoEvent);
            // Unknown event types come back as default. Skipping them keeps the stream running
            // when new or unhandled messages arrive.
            if (ev == default) continue;
            yield return ev;
        }
    }

    /// <summary>
    /// Create PercoEvent value from raw response
    /// </summary>
    public PercoEvent CreateEventV2_5(RawJson percoEvent)
    {
        // The first element of the tuple selects the payload type, the second is ignored, and the
        // third is the JSON body that gets deserialized.
        var (typeEvent, _, jElement) = percoEvent;
        // Example: a message of type "exdev_unlock" whose body has Unlock set to true gives
        // HeadLine "UNLOCK" with resource type DRALARIA_PERCO_EXEC.
        return typeEvent switch
        {
            "pass_personal" => deserialize<PassPersonalAnswer>(jElement).GetEvent(),
            "pass_impersonal" => deserialize<PassImpersonalAnswer>(jElement).GetEvent(),
            "refusal_personal" => deserialize<RefusalPersonalAnswer>(jElement).GetEvent(),
            "refusal_impersonal" => deserialize<RefusalImpersonalAnswer>(jElement).GetEvent(),
            "pass_ban_personal" => deserialize<PassBanPersonalAnswer>(jElement).GetEvent(),
            "pass_ban_impersonal" => deserialize<PassBanImpersonalAnswer>(jElement).GetEvent(),
            "exdev_long_open" => deserialize<ExdevLongOpenAnswer>(jElement).GetEvent(),
            "exdev_unlock" => deserialize<ExdevUnlockAnswer>(jElement).GetEvent(),
            "input" => deserialize<InputAnswer>(jElement).GetEvent(),
            "output" => deserialize<OutputAnswer>(jElement).GetEvent(),
            "card" => deserialize<CardAnswer>(jElement).GetEvent(),
            "break" => deserialize<BreakAnswer>(jElement).GetEvent(),
            _ => default
        };
    }

    /// <summary>
    /// JsonSerializer returns null for a JSON null literal, and that case is turned into an
    /// exception. A body whose shape does not fit T throws JsonException instead. Either exception
    /// passes out of GetEvent to the consumer.
    /// </summary>
    private static T deserialize<T>(JsonElement json)
    {
        return JsonSerializer.Deserialize<T>(json) ?? throw new Exception();
    }

    /// <summary>
    /// The override adds no cleanup of its own and only forwards to the base class.
    /// </summary>
    protected override void Dispose(bool dispose)
    {
        base.Dispose(dispose);
    }
}
