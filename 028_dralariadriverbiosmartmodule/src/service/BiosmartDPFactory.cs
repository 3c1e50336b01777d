using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.primitives.service.interfaces;

namespace dralaria.driver.biosmart.module.service;

/// <summary>
/// Hands the host the data consumer of a hub, through which people are uploaded and updated.
/// </summary>
public class BiosmartDPFactory(IDriverContext context) : IFactoryDataProcessor
{
    public string AsmName => "dralaria.driver.biosmart";

    public IDataConsumer CreateConsumer(string uid) => (context.GetDeviceController(uid) as BiosmartDriver)?.CreateConsumer(uid)!;

    // The hub reads no cards and provides no data to the host.
    public IDataProvider<TData> CreateDataProvider<TData>(string uid) => null!;

    public IControlReader CreateControlReader(string uid) => null!;
}

/// <summary>
/// The driver's data consumer for one hub: the host's Update names no device, so the uid is kept here.
/// </summary>
internal record BiosmartConsumer(BiosmartDriver Driver, string Uid) : IDataConsumer
{
    public Task<DataError> Update<T>(T oldOne, T newOne, CancellationToken token) => Driver.Update(Uid, oldOne, newOne, token);

    public IAsyncEnumerable<Progression> Upload(string uid, CancellationToken token) => Driver.Upload(uid, token);
}
