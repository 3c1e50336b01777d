/*
 * Creates metadata providers for an assembly, given either a type from it or its name. Each one
 * gets a fresh logger, a localizer for that source, the shared cache and all registered unit
 * factories.
 */
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.lib.core.module.services;

internal class MetaProviderFactory(
    ILoggerFactory loggerFactory,
    IStringLocalizerFactory localizerFactory,
    ICache cache,
    IDriverContext context
) : IMetaProviderFactory
{
    public IMetaProvider Create(Type resourceSource)
    {
        var resourceName = resourceSource.Assembly.GetName().Name ?? "";
        var logger = loggerFactory.CreateLogger<MetaUnitProvider>();
        var localizer = localizerFactory.Create(resourceSource);
        var factories = context.GetService<IEnumerable<IUnitFactory>>();
        return new MetaUnitProvider(resourceName, logger, localizer, cache,factories);
    }

    public IMetaProvider Create(string assemblyName)
    {
        var logger = loggerFactory.CreateLogger<MetaUnitProvider>();
        // The localizer uses the assembly name as base name with an empty location, and the
        // provider then needs a unit factory whose AsmName equals that name.
        var localizer = localizerFactory.Create(assemblyName, "");
        var factories = context.GetService<IEnumerable<IUnitFactory>>();
        return new MetaUnitProvider(assemblyName, logger, localizer,cache,factories);
    }
}
