/*
 * Declares SNMP command operations. Get and Set take a list of variables and return a variable
 * list wrapped in a result. Walk streams one result per variable found under an OID. The empty V1,
 * V2 and V3 interfaces mark implementations for each protocol version.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.snmp.module.api.models;
using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Messaging;

namespace dralaria.driver.snmp.module.api.interfaces;

public interface ICommandApi {
    Task<IApiResult<IList<Variable>>> Get(RootSettings rootSettings, IList<Variable> variables, CancellationToken token);

    Task<IApiResult<IList<Variable>>> Set(RootSettings rootSettings, IList<Variable> variables, CancellationToken token);

    IAsyncEnumerable<IApiResult<Variable>> Walk(RootSettings rootSettings, ObjectIdentifier oid, WalkMode mode, CancellationToken token);
}

public interface ICommandApiV1 : ICommandApi;

public interface ICommandApiV2 : ICommandApi;

public interface ICommandApiV3 : ICommandApi;
