/*
 * Declares writing a person's fingerprints and reading them back by employee number.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.hikvision.acs.module.api.models;
using dralaria.driver.hikvision.acs.module.interfaces;
using HikSDKWrapper.isapi.models;

namespace dralaria.driver.hikvision.acs.module.api.interfaces;

/// <summary>
/// fingerprints
/// </summary>
internal interface IFingerPrintApi
{
    /// <summary>
    /// Takes several fingerprints and reader units in one call and returns a single result for the
    /// whole batch.
    /// </summary>
    Task<ApiResult> Create(IEnumerable<Identifier<Finger>> fpIdentifiers, string personUid, IEnumerable<IReaderUnit> accessPoints, CancellationToken token);
    ApiResult<FingerPrintItem[]> Get(string employeeNo, CancellationToken token);
}
