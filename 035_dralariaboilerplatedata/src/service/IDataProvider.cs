/*
 * Lookup contract for one data type: fetch by uid, find by a probe value, or stream results. The
 * paged methods replace the obsolete unpaged ones.
 */
namespace dralaria.boilerplate.data.service;

using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using model;

public interface IDataProvider<TData>
{
    /// <summary>
    /// The nullable return lets an implementation answer a missing uid with null.
    /// </summary>
    ValueTask<TData?> Get( String uid, CancellationToken token );

    [Obsolete( "Use GetAllPaged instead." )]
    IAsyncEnumerable<TData?> GetAll( CancellationToken token );

    ValueTask<TData?> Find( TData probe, CancellationToken token );

    [Obsolete( "Use FindAllPaged instead." )]
    IAsyncEnumerable<TData?> FindAll( TData? probe, CancellationToken token );

    [Obsolete( "Use FindAllPaged instead." )]
    IAsyncEnumerable<TData?> FindAll( TData?[] probe, CancellationToken token );

    IAsyncEnumerable<PagedResponse<TData?>> GetAllPaged( CancellationToken token );

    IAsyncEnumerable<PagedResponse<TData?>> FindAllPaged( TData? probe, CancellationToken token );

    /// <summary>
    /// Array overload that takes several probes at once. It differs from the single-probe overload
    /// only in that input.
    /// </summary>
    IAsyncEnumerable<PagedResponse<TData?>> FindAllPaged( TData?[] probe, CancellationToken token );
}
