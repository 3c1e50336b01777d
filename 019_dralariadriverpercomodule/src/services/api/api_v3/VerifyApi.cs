/*
 * Turns incoming "verify" messages from the transport into a stream of VerifyOutput and sends
 * accept or deny answers back. HandleRequests listens with a predicate that admits messages
 * carrying a "verify" property but no "result" property, which excludes answers to pushed
 * commands. Only requests whose device is "software" are passed on. Accept and Deny rebuild the
 * request through Create, push a response, and return true only when the answer's Verify field is
 * "ok".
 */
using dralaria.driver.perco.module.consts;
using dralaria.driver.perco.module.services.api.extensions;
using dralaria.driver.perco.module.services.api.interfaces;
using dralaria.driver.perco.module.services.api.models;
using dralaria.driver.perco.module.services.transports;
using dralaria.driver.perco.module.services.transports.models.v3.verify;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.perco.module.services.api.api_v3;

internal class VerifyApi : BaseApi, IVerifyApi
{
    private const string AWAITED_OBJ = "verify";

    private static Predicate<JsonElement> getPredicate()
    {
        return j =>
        {
            // FirstOrDefault yields a default JsonProperty when the name is missing, and its value
            // kind is Undefined, which the checks below test for.
            var verify = j.EnumerateObject().FirstOrDefault(x => x.Name == AWAITED_OBJ);
            var result = j.EnumerateObject().FirstOrDefault(x => x.Name == "result");

            if (verify.Value.ValueKind == JsonValueKind.Undefined)
                return false;

            if (result.Value.ValueKind != JsonValueKind.Undefined)
                return false;

            return true;
        };
    }

    public VerifyApi(ILogger logger, PercoTransport transport) : base(logger, transport)
    {
    }

    public async IAsyncEnumerable<VerifyOutput> HandleRequests([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        Logger.LogDebug(DriverConsts.LogId, "Verification stream is setup");

        // await using disposes the listener when the consumer stops enumerating or the token
        // cancels.
        await using (var stream = Listen<VerifyRequest>(getPredicate(), token).GetAsyncEnumerator())
        {
            while (await stream.MoveNextAsync())
            {
                var verifyRequest = stream.Current;
                var verification = verifyRequest.Verify;

                // Requests from any other device are dropped without an answer.
                if (verification.Device != "software")
                    continue;

                var verify = verification.Create();
                yield return verify;
            }
        }

    }

    public async ValueTask<bool> Accept(VerifyOutput verify, CancellationToken token)
    {
        var accept = verify.Create().CreateVerifyResponse(true);
        // The response is pushed under its Control value, and the awaited answer is parsed as
        // VerifyAnswer.
        var message = await PushMessage<VerifyAnswer>(accept.Control, accept, token);

        if (message.Result.Verify != "ok")
        {
            // The answer's Control field is logged to identify the failed response.
            Logger.LogError(DriverConsts.LogId, "Verification error: {0}", message.Result.Control);
            return false;
        }

        return true;
    }


    public async ValueTask<bool> Deny(VerifyOutput verify, CancellationToken token)
    {
        // Passing false builds the denial form of the same response.
        var deny = verify.Create().CreateVerifyResponse(false);
        var message = await PushMessage<VerifyAnswer>(deny.Control, deny, token);

        if (message.Result.Verify != "ok")
        {
            Logger.LogError(DriverConsts.LogId, "Verification error: {0}", message.Result.Control);
            return false;
        }

        return true;
    }

}
