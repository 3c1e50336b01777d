/*
 * Pushes people into the access control service. Each person is matched to the first branch whose
 * readers they own, then written as an employee record, then given a card and access groups
 * through the injected key and access level APIs. Create and bulk write share one add-or-modify
 * path, while update first deletes the old person's cards in the old person's branch. Each step
 * stops at the first failed result and returns that result unchanged.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.solderel.module.api.interfaces;
using dralaria.driver.solderel.module.api.models.data_contracts;
using dralaria.driver.solderel.module.consts;
using dralaria.driver.solderel.module.interfaces;
using dralaria.driver.solderel.module.utils;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.solderel.module.api.impl;

public sealed class EmployeeApi : BaseApi, IEmployeeApi
{
    private readonly IKeyApi _keyApi;
    private readonly IAccessLevelApi _accessLevelApi;

    public EmployeeApi(IWebServiceApi api, IKeyApi keyApi, IAccessLevelApi accessLevelApi, ILogger logger)
        : base(api, logger)
    {
        _keyApi = keyApi;
        _accessLevelApi = accessLevelApi;
    }

    public async Task<IApiResult> CreateUser(Person person, IEnumerable<IBranch> branches, CancellationToken token)
    {
        return await addOrModEmployee(person, branches, token);
    }

    /// <summary>
    /// The branch is found from the old person, so cards are removed in the branch where they were
    /// issued, even if the new person maps to a different branch.
    /// </summary>
    public async Task<IApiResult> UpdateUser(Person oldPerson, Person newPerson, IEnumerable<IBranch> branches, CancellationToken token)
    {
        var branch = getAssociatedBranch(oldPerson, branches);
        if (branch == null)
        {
            Logger.LogWarning(Driver.LogId, "Failed to find an associated branch. Person: {0}", oldPerson);
            return new ApiResult(false);
        }

        var apiResult = await _keyApi.DeleteCards(oldPerson, branch, token);
        if (apiResult.Success == false)
        {
            return apiResult;
        }

        return await addOrModEmployee(newPerson, branches, token);
    }

    public Task<IApiResult> DeleteUser(Person person, IEnumerable<IBranch> branches, CancellationToken token)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Reports 0 and then 20 before reading the stream, then 50 with the add-or-modify result for
    /// each person. It stops when cancellation is seen, which is checked after each item is
    /// fetched, or right after it yields the first failure.
    /// </summary>
    public async IAsyncEnumerable<IApiResult<float>> WriteUsers(IAsyncEnumerable<Person> personStream, IEnumerable<IBranch> branches, [EnumeratorCancellation] CancellationToken token)
    {
        yield return new ApiResult<float>(0.0f);
        yield return new ApiResult<float>(20f);

        await using var enumerator = personStream.GetAsyncEnumerator();
        while (await enumerator.MoveNextAsync())
        {
            var person = enumerator.Current;
            if (token.IsCancellationRequested)
            {
                break;
            }

            var previousResult = await addOrModEmployee(person, branches, token);
            yield return new ApiResult<float>(50.0f, previousResult);
            if (!previousResult.Success)
            {
                break;
            }
        }
    }

    private async Task<IApiResult> addOrModEmployee(Person person, IEnumerable<IBranch> branches, CancellationToken token)
    {
        var branch = getAssociatedBranch(person, branches);
        if (branch == null)
        {
            Logger.LogWarning(Driver.LogId, "Failed to find an associated branch. Person: {0}", person);
            return new ApiResult(false);
        }

        // GetEmail is given an address built from the Uid as its default argument.
        var employeeToAddOrMod = new EmployeeToAddOrMod()
        {
            EmployeeId = person.Uid,
            FirstName = person.Bio.Name,
            LastName = person.Bio.Surname,
            MiddleName = person.Bio.Patronymic,
            BranchName = branch.ApiName,
            CompanyName = branch.CompanyName,
            Email = person.GetEmail(person.Uid + "@dev.d"),
            DateOfJoining = person.Properties.Begin,
            DateOfTermination = person.Properties.Expired
        };
        var apiResult = await Api.AddModEmployeeAsync(employeeToAddOrMod, token);
        if (apiResult.Success == false)
        {
            return apiResult;
        }
        // Cards and groups are assigned only after the employee record is accepted, and the
        // employee record is not rolled back if a later step fails.
        var result = await _keyApi.AssignCard(person, branch, token);
        if (result.Success == false)
        {
            return result;
        }
        result = await _accessLevelApi.AssignGroups(person, branch, token);
        // On success a new default result is returned rather than the group result.
        return result.Success == false ? result : new ApiResult();
    }

    private static IBranch getAssociatedBranch(Person person, IEnumerable<IBranch> branches)
    {
        // Returns null when no branch has such a reader; when several branches match, the first
        // one in the enumeration wins.
        return branches.FirstOrDefault(branch => branch.GetAccessPoints.Any(accessPoint => accessPoint.GetChildren().Any(reader => person.IsOwner(reader.Uid))));
    }

    /// <summary>
    /// The key and access level APIs are disposed here, so this object acts as their owner.
    /// </summary>
    public void Dispose()
    {
        _keyApi.Dispose();
        _accessLevelApi.Dispose();
    }
}
