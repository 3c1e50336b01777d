using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.solderel.module.units;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using dralaria.driver.solderel.module.consts;

namespace dralaria.driver.solderel.module.services
{
    /// <summary>
    /// Supplies person-data consumers for SoldeRel devices only. This class provides no control
    /// readers or data providers.
    /// </summary>
    internal class SoldeRelDPFactory : IFactoryDataProcessor
    {
        private readonly ILogger _logger;
        private readonly IStringLocalizer _localizer;
        private readonly IDataProvider<Person> _personProvider;
        private readonly IDriverContext _driverContext;

        public string AsmName => "dralaria.driver.solderel";

        public SoldeRelDPFactory(ILogger<SoldeRelFactory> logger, IStringLocalizer<SoldeRelDPFactory> localizer, IDataProvider<Person> personProvider, IDriverContext driverContext)
        {
            _logger = logger;
            _localizer = localizer;
            _personProvider = personProvider;
            _driverContext = driverContext;
        }

        /// <summary>
        /// Returns null, with an error log, when the uid does not resolve to an SoldeRelDriver.
        /// Callers must handle null.
        /// </summary>
        public IDataConsumer? CreateConsumer(string uid)
        {
            if (_driverContext.GetDeviceController(uid) is not SoldeRelDriver solderelDriver)
            {
                _logger.LogError(Driver.LogId, "[{service}] Failed to get device. Uid: {uid}", nameof(SoldeRelDPFactory), uid);

                return null;
            }

            // The consumer is bound to the root for this uid and shares the person provider.
            return new SoldeRelDataConsumer(_logger, solderelDriver.GetRoot(uid), _localizer, _personProvider);
        }

        public IControlReader? CreateControlReader(string unitUid)
        {
            return null;
        }

        public IDataProvider<TData>? CreateDataProvider<TData>(string uid)
        {
            return null;
        }
    }
}
