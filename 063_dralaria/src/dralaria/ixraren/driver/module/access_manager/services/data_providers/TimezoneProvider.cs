using System.Runtime.CompilerServices;
using Ixraren.Am;
using AutoMapper;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.lib.am.client.module.access_manager;
using Microsoft.Extensions.Logging;

namespace dralaria.ixraren.driver.module.access_manager.services.data_providers;

/// <summary>
/// Reads one timezone from the access manager, as the dynamic pipeline's TimezoneHandler asks;
/// the listing members yield nothing, as LevelProvider's do.
/// </summary>
internal class TimezoneProvider : IDataProvider<Timezone>
{
    private readonly ILogger _logger;
    private readonly IMapper _mapper;
    private readonly TimeZoneClient _client;

    public TimezoneProvider(ILogger<TimezoneProvider> logger, TimeZoneClient client, IMapper mapper)
    {
        _logger = logger;
        _client = client;
        _mapper = mapper;
    }

    public async ValueTask<Timezone?> Get(string id, CancellationToken token)
    {
        try
        {
            var response = await _client.GetTimezone(new GetTimezoneRequest { Id = id }, token);
            return response.Timezone is null ? null : _mapper.Map<Timezone>(response.Timezone);
        }
        catch (Exception e)
        {
            // A failed call or mapping gives null, as for an unknown timezone.
            _logger.LogError(e, "Failed to get timezone. Id: {id}", id);
            return null;
        }
    }

    public ValueTask<Timezone?> Find(Timezone probe, CancellationToken token) => ValueTask.FromResult<Timezone?>(null);

    public IAsyncEnumerable<Timezone?> GetAll(CancellationToken token) => AsyncEnumerable.Empty<Timezone?>();

    public IAsyncEnumerable<Timezone?> FindAll(Timezone? probe, CancellationToken token) => AsyncEnumerable.Empty<Timezone?>();

    public IAsyncEnumerable<Timezone?> FindAll(Timezone?[] probe, CancellationToken token) => AsyncEnumerable.Empty<Timezone?>();

    public IAsyncEnumerable<PagedResponse<Timezone?>> GetAllPaged(CancellationToken token) => AsyncEnumerable.Empty<PagedResponse<Timezone?>>();

    public IAsyncEnumerable<PagedResponse<Timezone?>> FindAllPaged(Timezone? probe, CancellationToken token) => AsyncEnumerable.Empty<PagedResponse<Timezone?>>();

    public IAsyncEnumerable<PagedResponse<Timezone?>> FindAllPaged(Timezone?[] probe, CancellationToken token) => AsyncEnumerable.Empty<PagedResponse<Timezone?>>();
}
