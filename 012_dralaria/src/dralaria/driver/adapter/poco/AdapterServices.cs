/*
 * Gathers the services an adapter of type T needs into one injected object. It holds the driver
 * context, mediator, meta provider factory and core API, plus a localizer and logger typed for T
 * and a second localizer typed for DeviceAdapter. The typed localizer and logger also back the
 * untyped IAdapterServices members through explicit implementations. Code holding only the
 * non-generic interface therefore gets the same T-scoped instances.
 */
using dralaria.driver.adapter.abstractions;
using dralaria.driver.adapter.interfaces;
using dralaria.primitives.service.interfaces;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.adapter.poco
{
    internal class AdapterServices<T> : IAdapterServices<T> where T : class
    {
        public IDriverContext Context { get; }
        /// <summary>
        /// Adapter-wide strings, resolved for DeviceAdapter rather than for T like Localizer.
        /// </summary>
        public IStringLocalizer AdapterLocalizer { get; }
        /// <summary>
        /// Returns the T-typed Localizer, so the untyped view never holds a different instance.
        /// </summary>
        IStringLocalizer IAdapterServices.Localizer => Localizer;
        ILogger IAdapterServices.Logger             => Logger;

        public IMediator Mediator                { get; }
        public IMetaProviderFactory MetaProviderFactory { get; }
        public ICoreApi CoreApi                  { get; }

        public IStringLocalizer<T> Localizer     { get; }
        public ILogger<T> Logger                 { get; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context"><see cref="IDriverContext"/></param>
        /// <param name="localizer"><see cref="IStringLocalizer{T}"/></param>
        /// <param name="adapterLocalizer"><see cref="IStringLocalizer{T}"/></param>
        /// <param name="logger"><see cref="ILogger{TCategoryName}"/></param>
        /// <param name="mediator"><see cref="IMediator"/></param>
        /// <param name="metaProviderFactory"><see cref="IMetaProviderFactory"/></param>
        /// <param name="coreApi"><see cref="ICoreApi"/></param>
        public AdapterServices
        (
            IDriverContext              context, 
            IStringLocalizer<T>         localizer,
            IStringLocalizer<DeviceAdapter>      adapterLocalizer,
            ILogger<T>                  logger, 
            IMediator                   mediator, 
            IMetaProviderFactory        metaProviderFactory, 
            ICoreApi                    coreApi
        )
        {
            Context               = context; 
            Localizer             = localizer; 
            AdapterLocalizer      = adapterLocalizer; 
            Logger                = logger; 
            Mediator              = mediator; 
            MetaProviderFactory   = metaProviderFactory; 
            CoreApi               = coreApi;
        }
    }
}
