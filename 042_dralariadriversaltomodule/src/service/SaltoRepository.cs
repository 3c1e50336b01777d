/*
 * Stores the last processed event for each SALTO server id through SaltoContext. A single-slot
 * semaphore serialises both the read and the update so they never use the context at the same
 * time. Records are copied with a with-expression when they cross the boundary.
 */
using dralaria.driver.salto.module.consts;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.salto.module.service;

public class SaltoRepository : ISaltoRepository, IDisposable
{
	private readonly ILogger _logger;
	private readonly SaltoContext _context;
	private readonly SemaphoreSlim _slim;

	public SaltoRepository(
		ILogger<SaltoRepository> logger,
		SaltoContext context
	)
	{
		_logger = logger;
		_context = context;
		_slim = new SemaphoreSlim(1, 1);
	}

	public async ValueTask<SaltoLastEvent?> GetLastEventInfo(string serverId, CancellationToken token)
	{
		_logger.LogInformation(DriverConst.LOG_ID, "Salto repository getting last event info from server: {serverId}", serverId);

		await _slim.WaitAsync(token);

		SaltoLastEvent? lastEvent;

		try
		{
			lastEvent = await _context.SaltoLastEvent.FindAsync([serverId], token);
		}
		finally
		{
			_slim.Release();
		}

		// Returns a copy, so edits the caller makes change nothing stored until
		// UpdateLastEventInfo is called.
		return lastEvent is not null ? lastEvent with { } : null;
	}


	public async ValueTask UpdateLastEventInfo(SaltoLastEvent lastEvent, CancellationToken token)
	{
		_logger.LogInformation(DriverConst.LOG_ID, "Salto repository update last event info ({0}) from server: {1}", lastEvent.LastEventDateTime, lastEvent.SaltoServerId);

		await _slim.WaitAsync(token);

		try
		{
			var entity = await _context.SaltoLastEvent.FindAsync([lastEvent.SaltoServerId], token);

			// An existing row is updated field by field. Otherwise a copy is added, so the
			// caller's object stays untracked and each later edit needs another call.
			if (entity is not null)
			{
				entity.SaltoServerId = lastEvent.SaltoServerId;
				entity.LastEventDateTime = lastEvent.LastEventDateTime;
				entity.LastEventId = lastEvent.LastEventId;
			}
			else
			{
				await _context.AddAsync(lastEvent with { }, token);
			}

			await _context.SaveChangesAsync(token);
		}
		finally
		{
			_slim.Release();
		}
	}

	public void Dispose()
	{
	}
}
