/*
 * Builds device metadata for a driver by combining the configuration files under the application's
 * iv directory that belong to the assembly holding T. The combined JSON is then deserialized into
 * a MetaDevice, using options that carry a converter built from the injected localizer. Every
 * public lookup goes through getDevice, so each call rereads and re-parses the files. Node, parent
 * and factory queries take the Root unit of that result and search it by internal type. Subclasses
 * supply the brand, model, version and owner, and create the concrete units.
 */
using System.Text.Json;
using dralaria.boilerplate.common.extension;
using dralaria.boilerplate.common.localization;
using dralaria.lib.driver.module.consts;
using dralaria.primitives;
using dralaria.primitives.consts;
using dralaria.primitives.dto.meta;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.lib.driver.abstraction;

public abstract class UnitFactory<T>(
    ILogger logger,
    IStringLocalizer stringLocalizer) : IUnitFactory
{
    /// <summary>
    /// Generated once per factory instance, so two instances of the same subclass report different
    /// identifiers.
    /// </summary>
    public Guid ServiceUid { get; } = Guid.NewGuid();

    /// <summary>
    /// Shared by every deserialization in getDevice; it carries the converter built from the
    /// localizer passed to the constructor.
    /// </summary>
    private readonly JsonSerializerOptions _options = new JsonSerializerOptions()
                                                      {
                                                          Converters =
                                                          {
                                                              new JsonStringLocalizer(stringLocalizer)
                                                          }
                                                      };


    public abstract string Brand { get; }

    public abstract string Model { get; }

    public abstract string Version { get; }

    public abstract string ServiceOwner { get; }

    public abstract IUnit CreateUnit(string uid, string internalType, string name, ISettings settings);

    /// <summary>
    /// Chooses which configuration files getDevice combines, and falls back to an empty name when
    /// the assembly name is null.
    /// </summary>
    public string AsmName => typeof(T).Assembly.GetName().Name ?? "";

    protected ILogger Logger => logger;

    protected IStringLocalizer Localizer => stringLocalizer;

    public async ValueTask<MetaDevice> GetNode(CancellationToken token)
    {
        logger.LogDebug(LibDriver.LogID,"Load device description {Brand} {Model}", Brand, Model);

        return await getDevice(token);
    }

    public async ValueTask<Unit> GetHead(CancellationToken token)
    {
        logger.LogDebug(LibDriver.LogID,"Load head description {Brand} {Model}", Brand, Model);

        return await getRootNode(token);
    }

    public async ValueTask<Unit> GetNode(string internalType, CancellationToken token)
    {
        logger.LogDebug(LibDriver.LogID,"Load node description {Brand} {Model} {internalType}", Brand, Model,
            internalType);

        // Unlike GetNodeFactories, a type that is not found here ends in an exception rather than
        // an empty result.
        return (await getRootNode(token)).GetNode(internalType) ?? throw new Exception("Something is going wrong");
    }

    public async ValueTask<string> GetParentType(string internalType, CancellationToken token = default(CancellationToken))
    {
        logger.LogDebug(LibDriver.LogID,"Load parent type {Brand} {Model} {internalType}", Brand, Model, internalType);

        // The parent is a node whose direct Units include one with the requested internal type. If
        // no node matches, a CoreException with Unavaliable is thrown.
        var parent = (await getRootNode(token)).GetNode(x => x.Units.Any(u => u.InternalType == internalType)) ??
                     throw new CoreException("Parent not found", CoreError.Unavaliable);

        return parent.InternalType;
    }

    public async ValueTask<Unit[]> GetNodeFactories(string internalType, CancellationToken token = default(CancellationToken))
    {
        logger.LogDebug(LibDriver.LogID, "Get factories {Brand} {Model} {internalType}", Brand, Model, internalType);

        // A missing node yields an empty array, so callers cannot tell an unknown type from one
        // that has no child factories.
        return (await getRootNode(token)).GetNode(internalType)?.Units ?? [];
    }


    /// <summary>
    /// Does the same load and logs the same message as GetNode(token), so both return equivalent
    /// metadata.
    /// </summary>
    public async ValueTask<MetaDevice> GetTree(CancellationToken token)
    {
        logger.LogDebug(LibDriver.LogID,"Load node description {Brand} {Model}", Brand, Model);

        return await getDevice(token);
    }

    private async Task<MetaDevice> getDevice(CancellationToken token)
    {
        // Paths are rooted at the application base directory rather than the working directory,
        // and the token is passed on to the file combine.
        var content = await AxcnfgJsonExtensions.CombineAxcnfgAsync(
            Path.Combine(AppContext.BaseDirectory, "iv"),
            AsmName,
            token);

        // A JSON null literal deserializes to null, which is turned into a CoreException here
        // instead of being returned.
        return JsonSerializer.Deserialize<MetaDevice>(content, _options) ??
               throw new CoreException("Device isn't created", CoreError.Unavaliable);
    }

    private async ValueTask<Unit> getRootNode(CancellationToken cancellationToken)
    {
        // Metadata can deserialize without a Root; in that case this throws a CoreException rather
        // than returning null.
        return (await getDevice(cancellationToken)).Root ?? throw new CoreException("Root is not found", CoreError.Unavaliable);
    }
}
