using dralaria.boilerplate.data.model;
using dralaria.driver.hikvision.acs.module.api.models;
using HikSDKWrapper.isapi.models;

namespace dralaria.driver.hikvision.acs.module.api.interfaces;

/// <summary> cards </summary>
internal interface ICardApi
{
    /// <summary> create card</summary>
    Task<ApiResult> Create(string personUid, IIdentifier card, CancellationToken token);
    
    /// <summary> get cards <paramref name="employeeNo"></paramref></summary>
    IEnumerable<ApiResult<CardInfo[]>> Get(string employeeNo, CancellationToken token);
}
