/*
 * Looks up each uid through a data provider one at a time, awaiting each lookup, and keeps only
 * the items found.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using dralaria.boilerplate.data.service;

namespace dralaria.ixraren.driver.module.services.pipelines.dynamic_pipeline;

internal static class DataProviderExtensions
{
    internal static async ValueTask<List<TData>> GetAll<TData>(this IDataProvider<TData> provider,
        IEnumerable<string> uids, CancellationToken token)
        where TData : class
    {
        var result = new List<TData>();
        // The result keeps the order of uids. A duplicate uid is fetched and added again, and
        // empty input gives an empty list.
        foreach (var id in uids)
            if (await provider.Get(id, token) is { } item)
                result.Add(item);

        return result;
    }
}
