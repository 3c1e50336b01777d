/*
 * Reads and upserts controller rows through BaseRepository, keyed either by Guid id or by IP
 * string, with a debug log on each call. Every result is handed back as a `with { }` copy, so
 * callers never hold the instance that the query or the context produced.
 */
using dralaria.driver.elsys.module.consts;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.elsys.module.service.db.repositories;

internal class ControllerRepository : BaseRepository<ElsysController>, IElsysControllerRepository
{
    private readonly ILogger<ControllerRepository> _logger;

    public ControllerRepository(
        SemaphoreSlim semaphore,
        ILogger<ControllerRepository> logger,
        ElsysContext context
    ) : base(semaphore, context)
    {
        _logger = logger;
    }

    public async ValueTask<ElsysController> GetController(Guid id, CancellationToken token)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Getting controller. Id: {id}", nameof(ControllerRepository), id);

        var predicate = ControllerDbRequestBuilder.Create(id).Build();

        var result = await Get(predicate, token);

        // A missing row stays null here, since `with` on a null reference would throw.
        return result is null ? null : result with { };
    }

    public async ValueTask<ElsysController> GetController(string ip, CancellationToken token)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Getting controller. Endpoint: {endpoint}", nameof(ControllerRepository), ip);

        var predicate = ControllerDbRequestBuilder.Create(ip).Build();

        var result = await Get(predicate, token);

        return result is null ? null : result with { };
    }

    public async ValueTask<ElsysController> UpdateController(ElsysController controller, CancellationToken token)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Updating controller: Controller: {controller}", nameof(ControllerRepository), controller);

        var predicate = ControllerDbRequestBuilder.Create(controller.Id).Build();

        var result = await Update(controller, predicate, token);

        // Update returns either the matched row or the added one and so is never null, which is
        // why there is no null check here.
        return result with { };
    }

    internal override void Update(ElsysController entry, ElsysController data)
    {
        // Only IpAddress is copied onto an existing row; its other fields keep their stored
        // values.
        entry.IpAddress = data.IpAddress;
    }
}
