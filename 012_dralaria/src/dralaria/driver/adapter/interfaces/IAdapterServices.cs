/*
 * Groups the services an adapter uses behind one interface, with a generic variant that narrows
 * the localizer and logger to type T.
 */
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using MediatR;
using Microsoft.Extensions.Options;

namespace dralaria.driver.adapter.interfaces;

public interface IAdapterServices
{
    IDriverContext Context { get; }
    IStringLocalizer AdapterLocalizer { get; }
    IStringLocalizer Localizer { get; }
    ILogger Logger { get; }
    IMediator Mediator { get; }
    IMetaProviderFactory MetaProviderFactory { get; }
    ICoreApi CoreApi { get; }
}

public interface IAdapterServices<T> : IAdapterServices
{
    /// <summary>
    /// These members hide the base ones with new, so an implementer must supply both the typed and
    /// untyped Localizer and Logger.
    /// </summary>
    new IStringLocalizer<T> Localizer { get; }
    new ILogger<T> Logger { get; }
}
