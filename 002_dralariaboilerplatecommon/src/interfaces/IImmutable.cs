/*
 * Describes read access by string id in two forms: generic methods on an untyped store, and a
 * covariant typed form with an indexer.
 */
using System.Collections.Generic;

namespace dralaria.boilerplate.common.interfaces;

public interface IImmutable
{
	IEnumerable<T> GetAll<T>();
	T Get<T>(string id);
}

public interface IImmutable<out T>
{
	IEnumerable<T> GetAll();
	T Get(string id);

	T this[string id] { get; }
}
