/*
 * An observer that also accepts subscribers; Subscribe returns an IDisposable for each
 * subscription.
 */
using System;

namespace dralaria.driver.snmp.module.api.interfaces;

public interface IConfigurationChangesObservable : IConfigurationChangesObserver { 
	IDisposable Subscribe(IConfigurationChangesObserver observer);
}
