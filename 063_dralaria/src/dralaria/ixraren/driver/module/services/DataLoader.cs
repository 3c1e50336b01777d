namespace dralaria.ixraren.driver.module.services;

using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.ixraren.driver.module.services.data_importers;
using dralaria.primitives.service.interfaces;

using Grpc.Core;

using Microsoft.Extensions.Logging;

/// <summary>
/// Reads the device's timezones, levels, departments and people through the data providers of its
/// module's factory, found by the controller's AsmName as uploadData finds it, and writes them to the
/// access manager. A data type whose provider the module does not offer (null) is skipped; a provider
/// that throws ends the import with that error.
/// </summary>
internal class DataLoader : IDataLoader
{
    private readonly ILogger _logger;
    private readonly IDriverContext _context;
    private readonly DataImporter _importer;

    public DataLoader(ILogger<DataLoader> logger, IDriverContext context, DataImporter importer)
    {
        _logger = logger;
        _context = context;
        _importer = importer;
    }

    public async Task ImportData(string deviceUid, CancellationToken token)
    {
        var controller = _context.GetDeviceController(deviceUid)
                      ?? throw new RpcException(new Status(StatusCode.NotFound, $"Controller not found for UID: {deviceUid}"));
        var factory = _context.GetService<IEnumerable<IFactoryDataProcessor>>()
                              .FirstOrDefault(x => x.AsmName == controller.AsmName)
                   ?? throw new RpcException(new Status(StatusCode.Internal, $"Cannot get instance of IFactoryDataProcessor for UID: {deviceUid}"));

        // The levels link the timezones, the people their departments and levels, so they come in this order.
        await import<Timezone>(factory, deviceUid, token);
        await import<Level>(factory, deviceUid, token);
        await import<Department>(factory, deviceUid, token);
        await import<Person>(factory, deviceUid, token);
    }

    private async Task import<TData>(IFactoryDataProcessor factory, string deviceUid, CancellationToken token)
    {
        if (factory.CreateDataProvider<TData>(deviceUid) is not { } provider) {
            _logger.LogDebug("[{call}] No {type} provider. Uid: {uid}", nameof(ImportData), typeof(TData).Name, deviceUid);
            return;
        }

        var count = await ((IDataImporter<IDataProvider<TData>, int>)_importer).Import(factory.AsmName, deviceUid, provider, token);
        _logger.LogInformation("[{call}] {count} {type} imported. Uid: {uid}", nameof(ImportData), count, typeof(TData).Name, deviceUid);
    }
}
