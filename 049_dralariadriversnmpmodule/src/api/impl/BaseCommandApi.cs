/*
 * Wraps SharpSnmpLib with two kinds of helper. The static probes work out which SNMP version an
 * agent answers to. The protected async steps advance through an agent's MIB one GETNEXT or
 * GETBULK request at a time. A caller loops over a step, passing the last returned variable back
 * in as the next seed until the flag comes back false. The bulk steps also return a message that
 * the caller can pass as the report argument of the next call.
 */
using System.Net;
using dralaria.driver.snmp.module.api.models;
using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Messaging;
using Lextm.SharpSnmpLib.Security;
using Microsoft.Extensions.Options;
using VersionCode = dralaria.driver.snmp.module.api.models.VersionCode;

namespace dralaria.driver.snmp.module.api.impl;

internal class BaseCommandApi
{
    public BaseCommandApi(IOptions<SnmpOptions> options)
    {
    }

    /// <summary>
    ///     Detect SNMP version - this code works with v1/v2 agents
    /// </summary>
    /// <param name="ipAddress"></param>
    /// <param name="port"></param>
    /// <param name="community"></param>
    /// <param name="timeoutMs"></param>
    /// <example>
    ///     https://sharpsnmplib.codeplex.com/discussions/452129
    /// </example>
    internal static VersionCode? DetectSnmpVersionV1V2(IPAddress ipAddress, int port, string community = "public",
        int timeoutMs = 2000)
    {
        var endpoint = new IPEndPoint(ipAddress, port);
        var objectIdentifier = new ObjectIdentifier(".1.3.6.1.2.1.1.1.0");
        // The request is a GET of the standard sysDescr object with no value, and both attempts
        // below reuse this list.
        List<Variable> variables = [new(objectIdentifier)];

        try
        {
            // Version 2 is tried first. Any exception, including a timeout, is swallowed so that
            // the version 1 attempt still runs. Only a non-empty reply counts as an answer.
            if (Messenger.Get(Lextm.SharpSnmpLib.VersionCode.V2, endpoint, new OctetString(community), variables,
                    timeoutMs)?.Count > 0)
            {
                return VersionCode.V2;
            }
        }
        catch (Exception)
        {
        }

        try
        {
            // This runs only when the version 2 attempt threw or returned nothing, and it sends
            // the same request as version 1.
            if (Messenger.Get(Lextm.SharpSnmpLib.VersionCode.V1, endpoint, new OctetString(community), variables,
                    timeoutMs)?.Count > 0)
            {
                return VersionCode.V1;
            }
        }
        catch (Exception)
        {
        }

        // Null means neither attempt answered. The probe can therefore take up to two timeouts,
        // about 4000 ms with the defaults.
        return null;
    }

    /// <summary>
    ///     Detect SNMP version - this code works with v3 agents
    /// </summary>
    /// <param name="ipAddress"></param>
    /// <param name="port"></param>
    /// <param name="community"></param>
    /// <param name="timeoutMs"></param>
    /// <example>
    ///     https://sharpsnmplib.codeplex.com/discussions/452129
    /// </example>
    internal static VersionCode? DetectSnmpVersionV3(IPAddress ipAddress, int port, string community = "public",
        int timeoutMs = 2000)
    {
        var endpoint = new IPEndPoint(ipAddress, port);

        try
        {
            // The agent is sent an engine discovery message, and any reply at all is taken as a
            // version 3 agent. A timeout or other exception falls through to null.
            return Messenger.GetNextDiscovery(SnmpType.GetRequestPdu)
                .GetResponse(timeoutMs, endpoint) != null
                ? VersionCode.V3
                : null;
        }
        catch (Exception)
        {
        }

        return null;
    }

    /// <summary>
    /// Performs one GETNEXT from the seed's OID. It returns (false, null) when the agent reports
    /// noSuchName, the usual end-of-MIB signal for version 1 agents. Otherwise it returns (true,
    /// first variable in the response).
    /// </summary>
    protected static async Task<(bool, Variable)> HasNextAsync(VersionCode version, IPEndPoint endpoint,
        OctetString community, Variable seed, CancellationToken token)
    {
        // Only the seed's OID is sent; its value is dropped.
        var variables = new List<Variable>(1) { new(seed.Id) };
        var message = new GetNextRequestMessage(Messenger.NextRequestId, (Lextm.SharpSnmpLib.VersionCode)version,
            community, variables);
        var packet = (await message.GetResponseAsync(endpoint, token)
            .ConfigureAwait(false)).Pdu();
        var endOfMib = packet.ErrorStatus.ToErrorCode() == ErrorCode.NoSuchName;
        return (!endOfMib, endOfMib ? null : packet.Variables[0]);
    }

    /// <summary>
    /// Performs one community-based GETBULK with no non-repeaters, asking for up to maxRepetitions
    /// successors of the seed. Version 1 is rejected because GETBULK does not exist in that
    /// version.
    /// </summary>
    protected static async Task<(bool, IList<Variable>, ISnmpMessage)> BulkHasNextAsync(VersionCode version,
        IPEndPoint receiver,
        OctetString community, Variable seed, int maxRepetitions, ISnmpMessage report, CancellationToken token)
    {
        if (version == VersionCode.V1)
        {
            throw new NotSupportedException("SNMP v1 is not supported");
        }

        var variables = new List<Variable>(1) { new(seed.Id) };
        var request = new GetBulkRequestMessage(Messenger.NextRequestId, (Lextm.SharpSnmpLib.VersionCode)version,
            community, 0, maxRepetitions, variables);
        var response = await request.GetResponseAsync(receiver, token).ConfigureAwait(false);
        // An empty report, or one about anything other than notInTimeWindow, ends the walk with an
        // empty list. A notInTimeWindow report causes one resend with a new request id, and that
        // second response is used without further checks.
        if (response is ReportMessage)
        {
            if (response.Pdu().Variables.Count == 0)
            {
                return (false, new List<Variable>(0), report);
            }

            if (response.Pdu().Variables[0].Id != Messenger.NotInTimeWindow)
            {
                return (false, new List<Variable>(0), report);
            }

            request = new GetBulkRequestMessage(Messenger.NextRequestId, (Lextm.SharpSnmpLib.VersionCode)version,
                community, 0, maxRepetitions, variables);
            response = await request.GetResponseAsync(receiver, token).ConfigureAwait(false);
        }
        else if (response.Pdu().ErrorStatus.ToInt32() != 0)
        {
            // A nonzero error status in a normal response becomes an exception carrying the
            // agent's address.
            throw ErrorException.Create("error in response", receiver.Address, response);
        }

        var results = response.Pdu().Variables;
        // The flag stays true while the agent returns variables. The third element is the request
        // that was sent, not the response.
        return (results.Count != 0, results, request);
    }

    /// <summary>
    /// Version 3 form of the bulk step. It adds a context name and a privacy provider, and the
    /// report argument supplies the engine data for the first request.
    /// </summary>
    protected static async Task<(bool, IList<Variable>, ISnmpMessage)> BulkHasNextAsync(VersionCode version,
        IPEndPoint receiver,
        OctetString community, OctetString contextName, Variable seed, int maxRepetitions, IPrivacyProvider privacy,
        ISnmpMessage report, CancellationToken token)
    {
        if (version == VersionCode.V1)
        {
            throw new NotSupportedException("SNMP v1 is not supported");
        }

        var variables = new List<Variable>(1) { new(seed.Id) };
        var request = new GetBulkRequestMessage((Lextm.SharpSnmpLib.VersionCode)version, Messenger.NextMessageId,
            Messenger.NextRequestId, community,
            contextName, 0,
            maxRepetitions, variables, privacy, Messenger.MaxMessageSize, report);
        var response = await request.GetResponseAsync(receiver, token).ConfigureAwait(false);
        if (response is ReportMessage)
        {
            if (response.Pdu().Variables.Count == 0)
            {
                return (false, new List<Variable>(0), report);
            }

            if (response.Pdu().Variables[0].Id != Messenger.NotInTimeWindow)
            {
                return (false, new List<Variable>(0), report);
            }

            // The resend is built from the report just received instead of the old one, so it
            // carries the agent's refreshed engine time.
            request = new GetBulkRequestMessage((Lextm.SharpSnmpLib.VersionCode)version, Messenger.NextMessageId,
                Messenger.NextRequestId, community,
                contextName, 0,
                maxRepetitions, variables, privacy, Messenger.MaxMessageSize, response);
            response = await request.GetResponseAsync(receiver, token).ConfigureAwait(false);
        }
        else if (response.Pdu().ErrorStatus.ToInt32() != 0)
        {
            throw ErrorException.Create("error in response", receiver.Address, response);
        }

        var results = response.Pdu().Variables;
        return (results.Count != 0, results, request);
    }
}
