/*
 * Turns the controller's raw v2.5 event stream into driver events. GetEvent reads RawJson messages
 * from the inherited Listen stream and hands each to CreateEventV2_5. That method picks an answer
 * model by the message type, deserializes the payload and maps it through the EventParse
 * extensions.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.Json;
using dralaria.driver.perco.module.consts;
using dralaria.driver.perco.module.services.api.api_v3;
using dralaria.driver.perco.module.services.api.interfaces;
using dralaria.driver.perco.module.services.api.models;
using dralaria.driver.perco.module.services.transports;
using dralaria.driver.perco.module.services.transports.models.v2_5.access;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.perco.module.services.api.api_v2_5;

internal class EventApiV25 : BaseApi, IEventApi,
    IPartialApi
{
    public EventApiV25(ILogger logger, PercoTransport transport) : base(logger, transport)
    {
    }


    /// <summary>
    /// Yields events lazily until the source ends or is cancelled. An exception from deserializing
    /// or parsing ends the stream and reaches the consumer, after the finally block has disposed
    /// the source.
    /// </summary>
    public async IAsyncEnumerable<EventOutput> GetEvent(
        [EnumeratorCancellation] CancellationToken token = default)
    {
        Logger.LogDebug(DriverConsts.LogId, "Events stream is setup");
        // Cancellation reaches Listen through token, so the enumerator itself gets no token.
        var events = Listen<RawJson>(token).GetAsyncEnumerator(default);

        try
        {
            while (await events.MoveNextAsync())
            {
                var percoEvent = events.Current;

                var outp = CreateEventV2_5(percoEvent);
                // Null means the message type matched no case, so the message is skipped and the
                // stream goes on.
                if (outp == null) continue;

                yield return outp.Value;
            }
        }
        finally
        {
            if (events != null)
            {
                await events.DisposeAsync();
            }
        }
    }


    /// <summary>
    /// Type matching is exact and case-sensitive: "card" maps, but "Card" or any unlisted type
    /// returns null. The middle tuple value is not used.
    /// </summary>
    public EventOutput? CreateEventV2_5(RawJson percoEvent)
    {
        var (type, code, json) = percoEvent;

        return type switch
        {
            "pass_personal" => deserialize<PassPersonalAnswer>(json).GetEvent(),
            "pass_impersonal" => deserialize<PassImpersonalAnswer>(json).GetEvent(),
            "refusal_personal" => deserialize<RefusalPersonalAnswer>(json).GetEvent(),
            "refusal_impersonal" => deserialize<RefusalImpersonalAnswer>(json).GetEvent(),
            "pass_ban_personal" => deserialize<PassBanPersonalAnswer>(json).GetEvent(),
            "pass_ban_impersonal" => deserialize<PassBanImpersonalAnswer>(json).GetEvent(),
            "exdev_long_open" => deserialize<ExdevLongOpenAnswer>(json).GetEvent(),
            "exdev_unlock" => deserialize<ExdevUnlockAnswer>(json).GetEvent(),
            "input" => deserialize<InputAnswer>(json).GetEvent(),
            "output" => deserialize<OutputAnswer>(json).GetEvent(),
            "card" => deserialize<CardAnswer>(json).GetEvent(),
            "break" => deserialize<BreakAnswer>(json).GetEvent(),
            _ => null
        };
    }

    /// <summary>
    /// Throws if the JSON deserializes to null, such as a literal null payload, so every switch arm
    /// gets a non-null answer.
    /// </summary>
    private static T deserialize<T>(JsonElement json) =>
        JsonSerializer.Deserialize<T>(json) is { } answer
            ? answer
            : throw new Exception();

    /// <summary>
    /// Only forwards to the base disposal.
    /// </summary>
    protected override void Dispose(bool dispose)
    {
        base.Dispose(dispose);
    }
}
