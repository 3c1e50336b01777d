/*
 * Builds the indexed command that sets a device's clock, prefixed with "C:" and its command Id.
 */
using dralaria.driver.zkteco.module.services.server.extensions;

namespace dralaria.driver.zkteco.module.services.server.models.requests;

internal record struct IndexedTimeModel(
    int Id,
    DateTime Time) : IPushIndexedMessage
{
    public string GetCommand() => $"C:{Id}:SET OPTIONS DateTime={ZKTimeConverter.OldEncodeTime(Time)}";
}
