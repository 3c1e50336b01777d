/*
 * Disposable factory for SNMP sub-APIs. Configuration download and event APIs are obtained per
 * session root, and command APIs per protocol version.
 */
using System;
using System.Threading;
using dralaria.driver.snmp.module.api.models;
using dralaria.driver.snmp.module.interfaces;
using dralaria.lib.driver.abstraction;

namespace dralaria.driver.snmp.module.api.interfaces;

public interface ISnmpApi : IDisposable {
	IGrubberApi GetGrubberApi(RootNode<ISession> root);

	ICommandApi GetCommandApi(VersionCode version);

	IEventApi GetEventApi(RootNode<ISession> root, CancellationToken token);
}
