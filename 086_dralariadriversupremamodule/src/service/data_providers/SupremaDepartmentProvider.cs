/*
 * Serves departments built from the user groups that ISupremaApi.GetUserGroups returns.
 * GetAllPaged fetches the full group list each time it is enumerated, turns it into a department
 * tree and yields that as one page. GetAll flattens that page, and the Find and FindAll methods
 * filter GetAll's output with Department.Probe. Get fetches the same list and picks one group by
 * Id. When the API call fails, the failure is logged as a warning and the caller gets null or an
 * empty sequence instead of an exception.
 */
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.suprema.module.api;
using dralaria.driver.suprema.module.api.models.users;
using dralaria.driver.suprema.module.extensions;
using Microsoft.Extensions.Logging;
using System.Runtime.CompilerServices;

namespace dralaria.driver.suprema.module.service.data_providers;

internal class SupremaDepartmentProvider(ISupremaApi supremaApi, ILogger logger) : IDataProvider<Department>
{
    /// <summary>
    /// One event id is shared by every log call in this provider, so its entries can be filtered
    /// together.
    /// </summary>
    private const int DepartmentEventId = 113;

    private readonly ISupremaApi _supremaApi = supremaApi;
    private readonly ILogger _logger = logger;

    /// <summary>
    /// Each call fetches the whole group list again through GetAll and stops at the first match. It
    /// returns null when nothing matches or when the fetch failed, because GetAll then yields
    /// nothing.
    /// </summary>
    public async ValueTask<Department> Find(Department probe, CancellationToken token)
    {
        await foreach (var department in GetAll(token))
        {
            if (department.Probe(probe))
            {
                return department;
            }
        }

        return null;
    }

    public async IAsyncEnumerable<Department> FindAll(Department probe,[EnumeratorCancellation]CancellationToken token)
    {
        await foreach (var department in GetAll(token))
        {
            if (department.Probe(probe))
                yield return department;
        }
    }

    public async IAsyncEnumerable<Department> FindAll(Department[] probes, [EnumeratorCancellation]CancellationToken token)
    {
        await foreach (var department in GetAll(token))
        {
            // A department is yielded once even if several probes match it. An empty probes array
            // yields nothing.
            if (probes.Any(x => department.Probe(x)))
                yield return department;
        }
    }

    public async ValueTask<Department?> Get(string uid, CancellationToken token)
    {
        // A null, empty or whitespace uid returns null before any API call is made.
        _logger.LogDebug(DepartmentEventId, "BioSTAR: DepartmentProvider.Get started, uid={Uid}", uid); if (string.IsNullOrWhiteSpace(uid))
        {
            return null;
        }

        try
        {
            _logger.LogDebug(DepartmentEventId, "BioSTAR: DepartmentProvider calling GetUserGroups for uid={Uid}", uid); var groups = await _supremaApi.GetUserGroups(token);
            _logger.LogDebug(DepartmentEventId, "BioSTAR: DepartmentProvider.GetUserGroups completed for uid={Uid}, count={Count}", uid, groups.Count);
            // The uid must equal a group's Id exactly. Only that group is converted, through
            // ToDepartment, and null is returned when no Id matches.
            return groups.FirstOrDefault(g => g.Id == uid)?.ToDepartment();
        }
        catch (Exception exception)
        {
            _logger.LogWarning(DepartmentEventId, exception, "BioSTAR: Get department {DepartmentId} failed", uid);
            return null;
        }
    }

    public async IAsyncEnumerable<Department> GetAll([EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var page in GetAllPaged(token))
        {
            foreach (var department in page.Items)
                yield return department;
        }
    }

    public async IAsyncEnumerable<dralaria.boilerplate.data.model.PagedResponse<Department>> GetAllPaged([EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogDebug(DepartmentEventId, "BioSTAR: DepartmentProvider.GetAllPaged started"); ICollection<UserGroup>? groups;
        // Only the API call is inside the try, because C# does not allow yield return inside a try
        // block that has a catch. On failure the sequence ends without yielding any page.
        try
        {
            _logger.LogDebug(DepartmentEventId, "BioSTAR: DepartmentProvider calling GetUserGroups"); groups = await _supremaApi.GetUserGroups(token);
            _logger.LogDebug(DepartmentEventId, "BioSTAR: DepartmentProvider.GetUserGroups completed, count={Count}", groups.Count);
        }
        catch (Exception exception)
        {
            _logger.LogWarning(DepartmentEventId, exception, "BioSTAR: Get user groups failed");
            yield break;
        }

        var userGroupArray = groups.ToArray();

        var departments = userGroupArray.BuildDepartmentTree().ToArray();
        _logger.LogDebug(DepartmentEventId, "BioSTAR: DepartmentProvider.GetAllPaged tree built, yielding page, departments={Count}", departments.Length);
        // The whole tree goes out as a single page whose token values are all drawn from the
        // department count. For example, 5 departments give PageToken(5, 0, 5).
        yield return new dralaria.boilerplate.data.model.PagedResponse<Department>(new PageToken(departments.Length, 0, departments.Length), departments);
    }

    public IAsyncEnumerable<dralaria.boilerplate.data.model.PagedResponse<Department>> FindAllPaged(Department probe, CancellationToken token)
    {
        throw new NotImplementedException();
    }

    public IAsyncEnumerable<dralaria.boilerplate.data.model.PagedResponse<Department>> FindAllPaged(Department[] probe, CancellationToken token)
    {
        throw new NotImplementedException();
    }
}
