/*
 * Gives repositories a first-match search: it walks the items from GetAll, skips nulls, and
 * returns the first item the predicate accepts, or default.
 */
using dralaria.boilerplate.common.interfaces;
using dralaria.boilerplate.common.repositories;
using System;
using System.Runtime.CompilerServices;

namespace dralaria.boilerplate.common.extension;

public static class RepositoryExtension
{
	public static T? Find<T>(this IRepository<T> repository, Predicate<T> predicate)
	{
		T? res = default;

		// The only find overload shown takes IRepository<T>, so both branches run the same scan.
		if (repository is MapRepository<T> mapRepository)
			res = find(mapRepository, predicate);
		else if (repository is IRepository<T> repoBase)
			res = find(repoBase, predicate);
		else
			throw new SwitchExpressionException(repository);

		return res;
	}

	/// <summary>
	/// This is a linear scan. It returns at the first match, so when several items match, the
	/// earliest one in GetAll order wins.
	/// </summary>
	private static T? find<T>(this IRepository<T> repository, Predicate<T> predicate)
	{
		foreach (var item in repository.GetAll())
			if (item is not null && predicate(item))
				return item;
		return default;
	}
}
