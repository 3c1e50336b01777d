using System;
using System.Collections.Generic;

namespace dralaria.boilerplate.common.interfaces;

/// <summary>
/// Untyped view of a keyed store.
/// </summary>
public interface IRepository : IDisposable
{
	void Remove(string id);
	void Clear();
	IEnumerable<T1> GetAll<T1>();
}

/// <summary>
/// Keyed store of T items.
/// </summary>
public interface IRepository<T> : IRepository
{
	T this[string id] { get; }
	void Add(string id, T item);
	T Get(string id);
	IEnumerable<T> GetAll();
	void Update(string id, T elem);
}
