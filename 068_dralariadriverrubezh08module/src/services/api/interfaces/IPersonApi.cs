/*
 * High-level person operations. Get, Create, Update and Delete each have a single-item overload
 * and a params batch overload. The batch overloads stream one ApiResult per item. Lookup and
 * deletion are by string uid, and the token comes first so the params array stays last.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.rubezh_08.module.services.api.models;

namespace dralaria.driver.rubezh_08.module.services.api.interfaces;

public interface IPersonApi
{
    ValueTask<ApiResult<Person>> Get(CancellationToken token, string uid);
    IAsyncEnumerable<ApiResult<Person>> Get(CancellationToken token, params string[] uids);
    ValueTask<ApiResult> Create(CancellationToken token, Person person);
    IAsyncEnumerable<ApiResult> Create(CancellationToken token, params Person[] people);
    ValueTask<ApiResult> Update(CancellationToken token, Person person);
    IAsyncEnumerable<ApiResult> Update(CancellationToken token, params Person[] people);
    ValueTask<ApiResult> Delete(CancellationToken token, string uid);
    IAsyncEnumerable<ApiResult> Delete(CancellationToken token, params string[] uids);
    IAsyncEnumerable<ApiResult<Person>> GetAll(CancellationToken token);
    ValueTask<ApiResult> DeleteAll(CancellationToken token);
}
