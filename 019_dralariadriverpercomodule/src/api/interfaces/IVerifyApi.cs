/*
 * Verification contract. GetVerifyRequest returns a VerifyID for a card type, format and type, and
 * AllowAccess and DenyAccess take a VerifyID to answer. ConfigureVerify pushes a set of verify
 * settings. Results come back as ApiResult.
 */
using dralaria.driver.perco.module.api.api_result;
using dralaria.driver.perco.module.api.model;
using dralaria.driver.perco.module.api.model.v2.service;
using dralaria.driver.perco.module.interfaces.resource;

namespace dralaria.driver.perco.module.api.interfaces;

public interface IVerifyApi : IPartialApi {
    Task<ApiResult> AllowAccess(VerifyID reqId, CancellationToken token = default);
    Task<ApiResult> DenyAccess(VerifyID reqId, CancellationToken token = default);
    Task<ApiResult> ConfigureVerify(IEnumerable<IVerifyConfig> reqId, CancellationToken token = default);
 
    Task<ApiResult<VerifyID>> GetVerifyRequest(TypeCard typeCode, byte format, byte type, CancellationToken token = default);
}
