/*
 * Fans out configuration change notifications: the class is itself an observer, and each
 * NodeIsAdded, NodeIsRemoved or NodeIsChanged call is forwarded, in subscription order, to every
 * observer in its list. Subscribe appends an observer and returns a disposable that removes it
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using dralaria.lib.driver.utility;
using dralaria.primitives;
using dralaria.primitives.dto.meta;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;

using dralaria.driver.opc.da.module.interfaces;

namespace dralaria.driver.opc.da.module.services
{
	internal sealed class ConfigurationChangesObservable : IConfigurationChangesObservable, IConfigurationChangesObserver
	{
		#region private properties
		/// <summary>
		/// Must not change while a notification is being forwarded: List enumeration throws if
		/// Subscribe or a disposal runs inside an observer callback.
		/// </summary>
		private List<IConfigurationChangesObserver> _observers = new();
		#endregion
		

		#region IConfigurationChangesObserver imlementation
		public void NodeIsAdded(IUnit root, IUnit parent, IUnit unit)
		{
			foreach(var observer in _observers)
				observer.NodeIsAdded(root, parent, unit);
		}
		public void NodeIsRemoved(IUnit root, IUnit unit)
		{
			foreach(var observer in _observers)
				observer.NodeIsRemoved(root, unit);
		}
		/// <summary>
		/// Only values that are Param are replaced; any other value, null included, passes through
		/// as is.
		/// </summary>
		public void NodeIsChanged(IUnit root, IUnit unit, IDictionary<string, (object? oldValue, object? newValue)> changes)
		{
			// Param values are unwrapped with ToValue before forwarding.
			changes =
				changes
				.ToDictionary(
					x => x.Key,
					x =>
						(x.Value.oldValue is Param prev ? prev.ToValue() : x.Value.oldValue,
						x.Value.newValue is Param curr ? curr.ToValue() : x.Value.newValue)
				);

			// Every observer gets the same rebuilt dictionary, and the caller's original map is
			// left unchanged.
			foreach(var observer in _observers)
				observer.NodeIsChanged(root, unit, changes);
		}
		#endregion

		#region IConfigurationChangesObservable
		public IDisposable Subscribe(IConfigurationChangesObserver observer)
		{
			_observers.Add(observer);
			// Duplicate subscriptions are kept as separate entries, and List.Remove drops only the
			// first match each time it runs.
			return Defer.Make(() => _observers.Remove(observer));
		}
		#endregion
	}
}
