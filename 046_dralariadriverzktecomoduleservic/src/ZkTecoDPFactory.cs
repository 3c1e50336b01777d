/*
 * Builds the data consumer for one ZKTeco root. CreateConsumer asks the driver context for the
 * device controller that owns the uid. Only when that controller is a ZKtecoDriver does it take
 * the root node for the uid and wrap it, together with the image converter, the time-zone and
 * person providers, the localizer and the current options, in a ZkTecoDataConsumer. The other two
 * factory methods always return null.
 */
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.zkteco.module.services.api;
using dralaria.driver.zkteco.module.services.api.models;
using dralaria.lib.driver.abstraction;
using dralaria.lib.draw.service;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.driver.zkteco.module.services;

/// <summary>
/// Hands the access manager's people and time zones to a ZKTeco root's consumer.
/// </summary>
internal class ZkTecoDPFactory(IDriverContext driverContext, ILogger<ZkTecoDPFactory> logger,
    IImageConverter<ZKtecoDriver> converter, IDataProvider<Timezone> tzProvider, IDataProvider<Person> personProvider,
    IStringLocalizer<ZKtecoDriver> localizer, IOptions<ZkTecoOptions> options) : IFactoryDataProcessor
{
    public string AsmName => Consts.ASSEMBLY;

    public IDataConsumer CreateConsumer(string uid)
    {
        // A missing controller and a controller of another type both take this branch.
        if (driverContext.GetDeviceController(uid) is not ZKtecoDriver driver)
        {
            logger.LogWarning(Consts.LOG_ID, "Failed to get device. Uid = {uid}", uid);
            // The caller gets null instead of a consumer, so it must check the result before using
            // it.
            return null!;
        }

        RootNode<IZkApi> root = driver.GetRoot(uid);
        // options.Value is read here, so each consumer keeps the settings current at its creation.
        return new ZkTecoDataConsumer(converter, logger, tzProvider, personProvider, localizer, root, root, options.Value);
    }

    public IDataProvider<TData> CreateDataProvider<TData>(string uid) => null!;

    public IControlReader CreateControlReader(string uid) => null!;
}
