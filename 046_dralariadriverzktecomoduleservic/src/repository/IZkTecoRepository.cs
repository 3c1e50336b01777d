/*
 * Persistence contract for devices, persons, person info, timezones and biodata, mostly keyed by
 * device serial plus a uid string.
 */
using dralaria.driver.zkteco.module.services.repository.models;

namespace dralaria.driver.zkteco.module.services.repository;

public interface IZkTecoRepository {
    ValueTask UpdateDevice(ZkTecoDevice zkDevice, CancellationToken token);
    ValueTask DeleteDevice(string serial, CancellationToken token);
    ValueTask<int> UpdatePerson(string serial, ZkTecoPerson zkPerson, CancellationToken token);
    ValueTask UpdatePersonInfo(ZkTecoPersonInfo info, CancellationToken token);
    ValueTask DeletePerson(string serial, string uid, CancellationToken token);
    ValueTask<ZkTecoPerson> GetPerson(string serial, string uid, CancellationToken token);
    /// <summary>
    /// Looks up by numeric id alone, without the serial that GetPerson needs.
    /// </summary>
    ValueTask<ZkTecoPerson> GetPersonById(int id, CancellationToken token);
    ValueTask<int> UpdateTimeZone(string serial, string uid, CancellationToken token);
    ValueTask RemoveTimeZone(string serial, string uid, CancellationToken token);
    ValueTask<ZkTecoTimezone> GetTimeZone(string serial, string uid, CancellationToken token);
    ValueTask UpdateBioData(ZkTecoBioData zkTecoBioData, CancellationToken token);
    /// <summary>
    /// Unlike the rest, this is synchronous and takes only a uid, with no serial or cancellation
    /// token.
    /// </summary>
    ZkTecoBioData[] GetPersonBioData(string uid);
}
