/*
 * Handles a MediatR request that reads or writes one SNMP variable on an agent. The handler takes
 * the driver root, variable unit, action and localizer from the request tuple. It picks the
 * command API for the configured SNMP version and dispatches on the action id. Writes turn the
 * action's OID_VALUE text into typed SNMP data that matches the unit's declared type before
 * sending. Reads send the unit's OID with no data.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.snmp.module.api.interfaces;
using dralaria.driver.snmp.module.api.models;
using dralaria.driver.snmp.module.consts;
using dralaria.driver.snmp.module.interfaces;
using dralaria.driver.snmp.module.mediatr.request;
using dralaria.driver.snmp.module.utils;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using Lextm.SharpSnmpLib;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.snmp.module.mediatr.response;

using SetValueRequest = Generic<
    (
        RootNode<ISession> Driver,
        IVariableUnit Unit,
        IAction ActionArgs,
        IStringLocalizer Localizer
    ),
    IApiResult<IList<Variable>>
>;

internal class VariableCmnd : IRequestHandler<SetValueRequest, IApiResult<IList<Variable>>>
{
    private readonly ILogger _logger;

    public VariableCmnd(ILogger<VariableCmnd> logger)
    {
        _logger = logger;
    }
    
    public async Task<IApiResult<IList<Variable>>> Handle(
        SetValueRequest request,
        CancellationToken token)
    {
        var (driver, unit, action, localizer) = request.Data;
        var session = driver.DeviceLogic;
        var rootSettings = driver.GetSettings();

        var version = rootSettings.ConnectionSettings.Version;
        // A missing session or API fails with ArgumentException naming the member, before any SNMP
        // call is made.
        if (session == null)
        {
            throw new ArgumentException(nameof(session));
        }

        if (session.Api == null)
        {
            throw new ArgumentException(nameof(session.Api));
        }

        // The version stored in the root settings selects which command API is used.
        ICommandApi api = session.Api.GetCommandApi(version);

        // The value is read for both actions but used only by SET_VALUE. A missing setting becomes
        // an empty string.
        var value = action.Settings.Get<string>("OID_VALUE", string.Empty);
        // Any id other than SET_VALUE or GET_VALUE throws CoreException.
        return action.Id switch
        {
            "SET_VALUE" => await setValue(api, rootSettings, unit, value, localizer, token),
            "GET_VALUE" => await getValue(api, rootSettings, unit, token),
            _ => throw new CoreException("Wrong action id")
        };
    }
    
    private static async ValueTask<IApiResult<IList<Variable>>> setValue(
        ICommandApi api,
        RootSettings rootSettings,
        IVariableUnit variableUnit,
        string value,
        IStringLocalizer localizer,
        CancellationToken token)
    {
        var oid = new ObjectIdentifier(variableUnit.OId);
        var isValueCorrect = false;
        ISnmpData data = null;
        // Each guard both runs the parse and records its outcome in isValueCorrect, so a guarded
        // case applies only when the text parses for that type. For example, "42" as Integer32
        // becomes Integer32(42), while "-1" fails the unsigned parse used for Gauge32 and
        // TimeTicks.
        switch (variableUnit.SnmpType)
        {
            case SnmpType.Integer32 when (isValueCorrect = int.TryParse(value, out var integer32)):
                data = new Integer32(integer32);
                break;
            
            case SnmpType.Gauge32 when (isValueCorrect = uint.TryParse(value, out var gauge32)):
                data = new Gauge32(gauge32);
                break;
            
            case SnmpType.TimeTicks when (isValueCorrect = uint.TryParse(value, out var ticks)):
                data = new TimeTicks(ticks);
                break;
            
            // The parsed address is sent as its raw bytes: four bytes for an IPv4 address such as
            // 10.0.0.1.
            case SnmpType.IPAddress when (isValueCorrect = System.Net.IPAddress.TryParse(value, out var address) && address != null):
                data = new IP(address.GetAddressBytes());
                break;
            
            case SnmpType.ObjectIdentifier when (isValueCorrect = System.Text.RegularExpressions.Regex.IsMatch(value, @"^(\d+\.)+\d+$")):
                data = new ObjectIdentifier(value);
                break;
            
            case SnmpType.OctetString when (isValueCorrect = !string.IsNullOrEmpty(value)):
                data = new OctetString(value);
                break;
            
            case SnmpType.Null:
                data = new Lextm.SharpSnmpLib.Null();
                break;
            
            // A non-empty value reaching this branch is sent as an OctetString. An empty one
            // leaves isValueCorrect false.
            default:
                if (isValueCorrect = !string.IsNullOrEmpty(value))
                {
                    data = new OctetString(value);
                }
                else
                {
                    data = null;
                }
                break;
        }

        // A false flag returns a failed result with a localized WrongValue message and code -1,
        // without contacting the agent.
        if (!isValueCorrect)
        {
            return new ApiResult<IList<Variable>>(
                null,
                false,
                localizer.GetPduErrorLocalization(ErrorCode.WrongValue),
                -1);
        }

        return data != null
            ? await api.Set(rootSettings, [new Variable(oid, data)], token)
            : new ApiResult<IList<Variable>>(
                null, 
                false, 
                localizer.GetPduErrorLocalization(ErrorCode.WrongType),
                -1);
    }
    
    private static async ValueTask<IApiResult<IList<Variable>>> getValue(
        ICommandApi api,
        RootSettings rootSettings,
        IVariableUnit variableUnit,
        CancellationToken token)
    {
        var oid = new ObjectIdentifier(variableUnit.OId);
        // A read sends only the OID, so the variable's data is left null.
        return await api.Get(
            rootSettings, 
            [new Variable(oid, null)],
            token);
    }
}
