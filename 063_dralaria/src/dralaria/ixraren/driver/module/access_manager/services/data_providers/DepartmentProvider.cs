/*
 * Reads departments through the department client and maps each returned descriptor to the
 * Department model with AutoMapper. Get and Find catch any exception, log it and return null. The
 * streaming methods do not catch client errors, so those reach whoever is enumerating. Every list
 * method runs the same paging loop: build a request at offset 0 with the configured page size,
 * fetch a page, move the request's offset past it, yield the results, and repeat until shouldBreak
 * is true. The array overloads run the single-probe search once for each non-null probe, in array
 * order.
 */
using AutoMapper;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.lib.am.client.module.access_manager;
using dralaria.lib.am.client.module.access_manager.options;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Ixraren.Am;
using AmPageToken = Ixraren.Am.PageToken;
using PageToken = dralaria.boilerplate.data.model.PageToken;

namespace dralaria.ixraren.driver.module.access_manager.services.data_providers;

internal class DepartmentProvider : IDataProvider<Department>
{
    private readonly ILogger _logger;
    private readonly IMapper _mapper;
    private readonly IRequestFactory _requestFactory;
    private readonly DepartmentClient _client;
    private readonly IOptions<AmOptions> _amOptions;

    public DepartmentProvider(ILogger<DepartmentProvider> logger, DepartmentClient client, IMapper mapper,
        IRequestFactory factory, IOptions<AmOptions> amOptions)
    {
        _logger = logger;
        _client = client;
        _mapper = mapper;
        _requestFactory = factory;
        _amOptions = amOptions;
    }

    /// <summary>
    /// Looks up one department by id. Any exception from the client call is logged and becomes
    /// null, so a null result can mean not found, not mappable, or failed.
    /// </summary>
    public async ValueTask<Department?> Get(string id, CancellationToken token)
    {
        GetDepartmentsRequest request = new()
        {
            Id = id
        };

        try
        {
            GetDepartmentsResponse response = await _client.GetDepartment(request, token);
            return tryMapDepartment(response.Department);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to get department. Id: {id}", id);
            return null;
        }
    }

    public async IAsyncEnumerable<Department?> GetAll([EnumeratorCancellation] CancellationToken token)
    {
        // Paging starts at offset 0 with the configured department page size. Exceptions from
        // ListDepartments are not caught here, so they end the enumeration at the consumer's
        // await.
        ListDepartmentsRequest request = _requestFactory.CreateDepartmentRequest(0, _amOptions.Value.ListRequestConfiguration.Department.PageSize);

        ListDepartmentsResponse response;
        // Holds this page's record count, not a position. The next request's offset and the stop
        // check are both computed from it.
        int pageOffset;

        do
        {
            response = await _client.ListDepartments(request, token);
            pageOffset = response.Departments.Count;

            // The next request starts after this page: the backend's reported start plus the
            // number of records returned. For example, offset 40 with 20 records gives offset 60.
            request.Token.PageOffset = response.Token.PageOffset + pageOffset;

            // Records that fail to map come back as null and are dropped here. A page can
            // therefore yield fewer items than it fetched, while the offset still advances by the
            // full fetched count.
            foreach (Department? department in response.Departments
                         .Select(tryMapDepartment)
                         .Where(x => x is not null))
                yield return department;
        } while (!shouldBreak(response, pageOffset));
        
        _logger.LogTrace("[{service}] {method} finished", nameof(DepartmentProvider), nameof(GetAll));
    }

    public async ValueTask<Department?> Find(Department probe, CancellationToken token)
    {
        // Asks for at most one record for the probe, starting at offset 0. An empty result gives a
        // null descriptor, which tryMapDepartment logs as a warning and turns into null.
        ListDepartmentsRequest request = _requestFactory.CreateDepartmentRequest(0, 1, probe);

        try
        {
            ListDepartmentsResponse response = await _client.ListDepartments(request, token);
            DepartmentDescriptor? department = response.Departments.FirstOrDefault();

            return tryMapDepartment(department);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, $"Failed to find department");
            return null;
        }
    }

    /// <summary>
    /// Runs the same paging loop as GetAll, with the probe passed to the request factory when the
    /// first request is built.
    /// </summary>
    public async IAsyncEnumerable<Department?> FindAll(Department probe,
        [EnumeratorCancellation] CancellationToken token)
    {
        ListDepartmentsRequest request = _requestFactory.CreateDepartmentRequest(0, _amOptions.Value.ListRequestConfiguration.Department.PageSize, probe);

        ListDepartmentsResponse response;
        int pageOffset;

        do
        {
            response = await _client.ListDepartments(request, token);
            pageOffset = response.Departments.Count;

            request.Token.PageOffset = response.Token.PageOffset + pageOffset;

            foreach (Department? department in response.Departments
                         .Select(tryMapDepartment)
                         .Where(x => x is not null))
                yield return department;
        } while (!shouldBreak(response, pageOffset));

        _logger.LogTrace("[{service}] {method} finished", nameof(DepartmentProvider), nameof(FindAll));
    }
    
    public async IAsyncEnumerable<Department?> FindAll(Department?[] probe,
        [EnumeratorCancellation] CancellationToken token)
    {
        foreach (Department? dep in probe)
        {
            if (dep is null) continue;

            // Each probe's results stream in full before the next probe starts. A department
            // returned for several probes is yielded once per probe, because nothing removes
            // duplicates.
            await foreach (Department? department in FindAll(dep, token))
                yield return department;
        }
    }
    
    public async IAsyncEnumerable<PagedResponse<Department?>> GetAllPaged([EnumeratorCancellation] CancellationToken token)
    {
        ListDepartmentsRequest request = _requestFactory.CreateDepartmentRequest(0, _amOptions.Value.ListRequestConfiguration.Department.PageSize);

        ListDepartmentsResponse response;
        int pageOffset;

        do
        {
            response = await _client.ListDepartments(request, token);
            pageOffset = response.Departments.Count;
            
            PageToken pageToken = createPageToken(response.Token, pageOffset);
            
            request.Token.PageOffset = response.Token.PageOffset + pageOffset;

            // Unlike GetAll, the page keeps null entries for records that could not be mapped, so
            // each page's item count matches the count in its token. Select is lazy, so mapping
            // runs as the page is built.
            yield return new PagedResponse<Department?>(
                pageToken,
                response.Departments.Select(tryMapDepartment).ToList());
        } while (!shouldBreak(response, pageOffset));

        _logger.LogTrace("[{service}] {method} finished", nameof(DepartmentProvider), nameof(GetAllPaged));
    }
    
    /// <summary>
    /// Runs the GetAllPaged loop with the probe passed to the request factory. Unmappable records
    /// stay as null entries in each page.
    /// </summary>
    public async IAsyncEnumerable<PagedResponse<Department?>> FindAllPaged(Department probe, [EnumeratorCancellation] CancellationToken token)
    {
        ListDepartmentsRequest request = _requestFactory.CreateDepartmentRequest(0, _amOptions.Value.ListRequestConfiguration.Department.PageSize, probe);

        ListDepartmentsResponse response;
        int pageOffset;

        do
        {
            response = await _client.ListDepartments(request, token);
            pageOffset = response.Departments.Count;
            
            PageToken pageToken = createPageToken(response.Token, pageOffset);
            
            request.Token.PageOffset = response.Token.PageOffset + pageOffset;

            yield return new PagedResponse<Department?>(
                pageToken,
                response.Departments.Select(tryMapDepartment).ToList());
        } while (!shouldBreak(response, pageOffset));

        _logger.LogTrace("[{service}] {method} finished", nameof(DepartmentProvider), nameof(FindAllPaged));
    }
    
    public async IAsyncEnumerable<PagedResponse<Department?>> FindAllPaged(Department?[] probe, [EnumeratorCancellation] CancellationToken token)
    {
        foreach (Department? dep in probe)
        {
            if (dep is null) continue;

            // Pages are forwarded probe by probe. Each probe's paging starts again from offset 0.
            await foreach (PagedResponse<Department?> response in FindAllPaged(dep, token))
                yield return response;
        }
    }

    /// <summary>
    /// All mapping goes through here. A null input logs a warning, and a mapper exception logs the
    /// descriptor's id and name. Both cases return null, which GetAll and FindAll drop and the
    /// paged methods keep.
    /// </summary>
    private Department? tryMapDepartment(DepartmentDescriptor? dep)
    {
        if (dep is null)
        {
            _logger.LogWarning("Department descriptor is null.");
            return null;
        }

        try
        {
            return _mapper.Map<Department>(dep);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to map department. Id: {id}. Name: {name}.", dep.Id, dep.Name);
            return null;
        }
    }

    /// <summary>
    /// Paging stops when a page is empty, or when this page's record count reaches the token's
    /// Size. For example, 20 records with Size 20 stops, while 15 records with Size 50 fetches
    /// again from the advanced offset.
    /// </summary>
    private static bool shouldBreak(ListDepartmentsResponse response, int pageOffset)
    {
        return response.Departments.Count is 0 || pageOffset >= response.Token.Size;
    }

    /// <summary>
    /// The second argument is this page's record count, not the backend's start offset. Page size
    /// and Size are copied from the backend token, so PageSize 20, 12 records and Size 50 give
    /// PageToken(20, 12, 50).
    /// </summary>
    private static PageToken createPageToken(AmPageToken token, int pageOffset)
    {
        return new PageToken(token.PageSize, pageOffset, token.Size);
    }
}
