/*
 * Turns a device uid into a data consumer for Rubezh Strazh devices. It asks the driver context
 * for that uid's controller. Only when that controller is a RubezhStrazhDriver does it build a
 * RubezhStrazhDataConsumer from the controller's root and the person, timezone and level providers
 * received by injection. It produces neither data providers nor control readers, and both of those
 * methods throw.
 */
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.rubezh_strazh_driver.module.services;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_strazh_driver.module.services {
    /// <summary>
    /// 工厂数据处理器：创建数据书写器、数据提供者、控制器
    /// </summary>
    internal class RubezhFactoryDataProcessor : IFactoryDataProcessor {
        private readonly IDriverContext _driverContext;
        private readonly ILogger _logger;
        private readonly IStringLocalizer _localizer;

        /// <summary>
        /// The same three provider instances are handed to every consumer this processor creates.
        /// </summary>
        private readonly IDataProvider<Person> _personProvider;
        private readonly IDataProvider<Timezone> _timeZoneProvider;
        private readonly IDataProvider<Level> _accessLevelProvider;

        public string AsmName { get => "dralaria.driver.rubezh_strazh"; }

        public RubezhFactoryDataProcessor(
            IDriverContext driverContext,
            ILogger<RubezhFactoryDataProcessor> logger,
            IStringLocalizer<RubezhFactoryDataProcessor> localizer,
            IDataProvider<Person> personProvider,
            IDataProvider<Timezone> timeZoneProvider,
            IDataProvider<Level> levelProvider
        ) {
            _driverContext = driverContext;
            _logger = logger;
            _localizer = localizer;

            _personProvider = personProvider;
            _timeZoneProvider = timeZoneProvider;
            _accessLevelProvider = levelProvider;
        }

        public IDataConsumer CreateConsumer(string uid) {
            // A null result and a controller of another driver type both fail this type test and
            // lead to the null return, so callers must check for null.
            if (_driverContext.GetDeviceController(uid) is RubezhStrazhDriver controller) {
                return new RubezhStrazhDataConsumer(_logger, _localizer, controller.GetRoot(uid), _personProvider, _timeZoneProvider, _accessLevelProvider);
            } else {
                return null;
            }
        }

        /// <summary>
        /// Callers get NotSupportedException for any TData and uid, so this processor only serves
        /// the consumer path.
        /// </summary>
        public IDataProvider<TData> CreateDataProvider<TData>(string uid) {
            throw new System.NotSupportedException();
        }

        public IControlReader CreateControlReader(string uid) {
            throw new System.NotSupportedException();
        }
    }
}
