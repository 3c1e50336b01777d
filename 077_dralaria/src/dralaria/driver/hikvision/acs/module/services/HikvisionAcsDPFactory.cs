/*
 * Builds per-device data consumers and providers for the Hikvision access-control driver. Each
 * creation call looks the uid up in the driver context, requires the controller to be a
 * HikvisionACSDriver, and takes that controller's root node for the uid. It hands the root node,
 * along with the injected repository and services, to the new object. A failed lookup is logged
 * and yields null rather than throwing.
 */
using dralaria.boilerplate.data.service;
using dralaria.boilerplate.data.model;
using dralaria.driver.hikvision.acs.module.interfaces;
using dralaria.driver.hikvision.acs.module.api.interfaces;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.service.interfaces;
using AutoMapper;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using dralaria.driver.hikvision.acs.module.services.providers;
using dralaria.driver.hikvision.acs.module.consts;

namespace dralaria.driver.hikvision.acs.module.services
{
    class HikvisionAcsDPFactory : IFactoryDataProcessor
    {
        /// <summary>
        /// Same string as the configuration section and the controller key used in HikvisionAcsDi.
        /// </summary>
        public string AsmName => "dralaria.driver.hikvision.acs";

        private readonly IDriverContext _driverContext;
        private readonly IDataProvider<Person> _personProvider;
        private readonly IHikvisionRepository _repository;
        private readonly IStringLocalizer _localizer;
        private readonly IMapper _mapper;
        private readonly ILogger _logger;

        public HikvisionAcsDPFactory(IDriverContext driverContext, IDataProvider<Person> personProvider, IHikvisionRepository repository
            , IStringLocalizer<HikvisionAcsDPFactory> localizer, IMapper mapper, ILogger<HikvisionAcsDPFactory> logger)
        {
            _driverContext = driverContext;
            _personProvider = personProvider;
            _repository = repository;
            _localizer = localizer;
            _mapper = mapper;
            _logger = logger;
        }

        public IControlReader? CreateControlReader(string uid)
        {
            // This driver offers no control reader, so every uid gets null.
            return null;
        }

        public IDataConsumer? CreateConsumer(string uid)
        {
            // The type pattern fails when no controller is found for the uid and also when one of
            // another driver type is, so both cases log and return null.
            if (_driverContext.GetDeviceController(uid) is not HikvisionACSDriver controller)
            {
                _logger.LogError(DriverConsts.LogId, "[{0}] Failed to get device. Uid: {uid}", nameof(HikvisionAcsDPFactory), uid);
                return null;
            }

            var root = controller.GetRoot(uid);
            return new HikvisionAcsDataConsumer(root, _personProvider, _repository, _localizer, _logger);
        }

        public IDataProvider<TData>? CreateDataProvider<TData>(string uid)
        {
            if (_driverContext.GetDeviceController(uid) is not HikvisionACSDriver controller)
            {
                _logger.LogError(DriverConsts.LogId, "[{0}] Failed to get device. Uid: {uid}", nameof(HikvisionAcsDPFactory), uid);
                return null;
            }

            var root = controller.GetRoot(uid);
            // Only Person is served. For CreateDataProvider<Person>, the cast to
            // IDataProvider<Person> succeeds and a PersonProvider is returned. For any other
            // TData, the result is null and the warning below is logged.
            var provider = typeof(TData) == typeof(Person) ? createPersonProvider(root) as IDataProvider<TData> : null;
            if (provider == null)
                _logger.LogWarning(DriverConsts.LogId, "[{0}] Data provider from controller is not found", nameof(HikvisionAcsDPFactory));
            return provider;
        }

        #region ## ••• Providers ••• ==============================
        /// <summary>
        /// Each call builds a new PersonProvider over the given root, with nothing cached between
        /// calls.
        /// </summary>
        private IDataProvider<Person> createPersonProvider(RootNode<IHikvisionApi> root)
        {
            return new PersonProvider(root, _repository, _mapper, _logger);
        }
        #endregion ^^~^^~^^~^^~^^~^^~^^~^^~^^~^^~^^~^^~^^~^^~^^~^^
    }
}
