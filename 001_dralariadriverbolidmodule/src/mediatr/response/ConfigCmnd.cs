/*
 * Streams progress while configuring Bolid devices from a unit tree. One config API is obtained
 * from the factory, then three passes run in a fixed order: clearing each reader's items,
 * uploading each reader's setup, then setting up all access points in one call. Handle wraps each
 * per-node result in a ConfigProgress with a fixed stage value (20, 40, 60), the node name and any
 * error.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MediatR;
using dralaria.driver.bolid.module.api.models;
using dralaria.driver.bolid.module.interfaces;
using dralaria.driver.bolid.module.mediatr.request;
using dralaria.primitives.dto;
using dralaria.primitives.poco.interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Microsoft.EntityFrameworkCore;
using dralaria.driver.bolid.module.api.interfaces;
using System.Dynamic;

namespace dralaria.driver.bolid.module.mediatr.response;

internal class ConfigCmnd : IStreamRequestHandler<StreamGeneric<(IBolidApiFactory factory, IUnit root, IContextOrionApi context),
    ConfigProgress>, ConfigProgress>
{
    public async IAsyncEnumerable<ConfigProgress> Handle(
        StreamGeneric<(IBolidApiFactory factory, IUnit root, IContextOrionApi context),
            ConfigProgress> request,
        [EnumeratorCancellation] CancellationToken token)
    {
        //конфигурирование проекта

        var (factory, root, context) = request.Data;

        // The same api instance is shared by all three passes.
        var api = await factory.GetConfigApi(context, token);

        //конфиг читателей
        await foreach (var res in clear(api, root, token))
            yield return new ConfigProgress(20, res.Result.Name, res.Error);

        // Uploads start only after every reader has been cleared, because the previous loop must
        // finish first.
        await foreach (var res in uploadReaderConfig(api, root, token))
            yield return new ConfigProgress(40, res.Result.Name, res.Error);

        await foreach (var res in uploadAccessPointConfig(api, root, token))
            yield return new ConfigProgress(60, res.Result.Name, res.Error);
    }

    static async IAsyncEnumerable<IApiResult<IUnit>> clear(
        IConfigApi api,
        IUnit root,
        [EnumeratorCancellation] CancellationToken token)
    {
        // Readers are awaited one at a time, so each yields its own progress entry; a root with no
        // reader nodes yields nothing.
        foreach (var r in root.GetNodes().OfType<IReader>())
            yield return new ApiResult<IUnit>(r, await api.DeleteReaderItemsAsync(r, token));
    }

    static async IAsyncEnumerable<IApiResult<IUnit>> uploadReaderConfig(
        IConfigApi api,
        IUnit root,
        [EnumeratorCancellation] CancellationToken token)
    {
        foreach (var r in root.GetNodes().OfType<IReader>())
            yield return new ApiResult<IUnit>(r, await api.SetupReaderAsync(r, token));
    }

    static async IAsyncEnumerable<IApiResult<IUnit>> uploadAccessPointConfig(
        IConfigApi api,
        IUnit root,
        [EnumeratorCancellation] CancellationToken token)
    {
        var aps = root.GetNodes().OfType<IAccessPoint>();
        // A single call covers all access points, so its one result, including any error, is
        // repeated for each of them.
        var res = await api.SetupAccessPointAsync(aps, token);
        foreach (var ap in aps)
            yield return new ApiResult<IUnit>(ap, res);
    }
}
