/*
 * Observer contract for an edited unit tree: a node is added (parent may be null), removed, or
 * changed, with each change keyed by name to its old and new value. An observable is also an
 * observer, and Subscribe returns an IDisposable.
 */
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.opc.da.module.interfaces;

#region Usings

using System;
using System.Collections.Generic;

#endregion

public interface IConfigurationChangesObservable : IConfigurationChangesObserver
{
	IDisposable Subscribe(IConfigurationChangesObserver observer);
}

public interface IConfigurationChangesObserver
{
	void NodeIsAdded(IUnit root, IUnit? parent, IUnit unit);

	void NodeIsRemoved(IUnit root, IUnit unit);

	void NodeIsChanged(IUnit root, IUnit unit, IDictionary<string, (object? oldValue, object? newValue)> changes);
}
