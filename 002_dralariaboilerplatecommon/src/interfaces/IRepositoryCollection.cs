/*
 * Describes a disposable container that lists the names of its collections and hands out an
 * untyped or a typed repository.
 */
using dralaria.boilerplate.common.repositories;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace dralaria.boilerplate.common.interfaces;

public interface IRepositoryCollection : IDisposable
{
	public IEnumerable<string> GetAllCollections();
	IRepository GetCollection();
	IRepository<T> GetCollection<T>();
}
