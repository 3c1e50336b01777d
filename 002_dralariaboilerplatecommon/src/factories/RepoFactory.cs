/*
 * Creates temporary in-memory repositories as MapRepository instances, either empty or built from
 * a dictionary of string ids to items, and returns them through the IRepository<T> interface.
 */
using dralaria.boilerplate.common.interfaces;
using dralaria.boilerplate.common.models;
using dralaria.boilerplate.common.repositories;
using Microsoft.Extensions.Localization;
using System.Collections.Generic;

namespace dralaria.boilerplate.common.factories;

public static class RepoFactory
{
	public static IRepository<T> CreateTemp<T>() => new MapRepository<T>();

	public static IRepository<T> CreateTemp<T>(IDictionary<string, T> dictionary) => new MapRepository<T>(dictionary);
}
