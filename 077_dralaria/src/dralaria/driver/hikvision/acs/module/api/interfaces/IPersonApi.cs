/*
 * Declares person operations on a device: single and batch creation tied to door units, update,
 * deletion, counting, lookup by employee number, and full listing as a sequence of arrays.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.hikvision.acs.module.api.models;
using dralaria.driver.hikvision.acs.module.interfaces;
using HikSDKWrapper.isapi.models;

namespace dralaria.driver.hikvision.acs.module.api.interfaces;

/// <summary>
/// persons
/// </summary>
internal interface IPersonApi
{
    Task<ApiResult> Create(Person person, string employeeNo, IEnumerable<IDoorUnit> apUnits, CancellationToken token);
    
    /// <summary>
    /// The batch form yields Person results as an async stream rather than one Task, so a caller
    /// reads them with await foreach.
    /// </summary>
    IAsyncEnumerable<ApiResult<Person>> Create(IEnumerable<Person> people, IEnumerable<IDoorUnit> apUnits, CancellationToken token);
    
    Task<ApiResult> Update(Person person, IEnumerable<IDoorUnit> apUnits, CancellationToken token);
    
    Task<ApiResult> DeleteWithLinkedData(IEnumerable<Person> people, CancellationToken token);
        
    /// <summary>
    /// This call only starts the deletion; GetUserDeletionProgress is how its progress is followed
    /// afterwards.
    /// </summary>
    Task<ApiResult> StartDeletingAllUserWithLinkedData(CancellationToken token);
        
    Task<ApiResult<DeletingStatus>> GetUserDeletionProgress(CancellationToken token);

    ApiResult<int> GetCount(CancellationToken token);

    ApiResult<UserInfo> Get(string employeeNo, CancellationToken token);
    
    IEnumerable<ApiResult<UserInfo[]>> GetAll(CancellationToken token);
}
