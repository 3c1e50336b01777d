/*
 * Reads, upserts and deletes BioSmart person rows through an Entity Framework context, letting
 * only one operation use that context at a time. Each public method logs, waits on the semaphore
 * with the caller's token, and frees it through a Defer when the method exits, including on
 * exceptions. Updates match rows by Uid and either change the tracked row or add a new one before
 * saving.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.Extensions.Logging;
using Microsoft.EntityFrameworkCore;

using dralaria.boilerplate.data.model;

using dralaria.driver.biosmart.module.consts;

namespace dralaria.driver.biosmart.module.service
{
	public class BiosmartRepository : IBiosmartRepository, IDisposable
	{
		private readonly ILogger _logger;
		private readonly BiosmartContext _context;
		private readonly SemaphoreSlim _semaphore;

		public BiosmartRepository(ILogger<BiosmartRepository> logger, BiosmartContext context)
		{
			_logger = logger;
			_context = context;
			// One initial and one maximum count makes the semaphore an async lock, since a context
			// does not support overlapping operations.
			_semaphore = new SemaphoreSlim(1, 1);
		}

		public async ValueTask<BiosmartPerson?> GetPerson(string uid, CancellationToken token)
		{
			_logger.LogDebug(eventId: BiosmartConsts.LogId, message: "BioSmart repository get person with uid: {0}", args: uid);
			await _semaphore.WaitAsync(token);
			// The Defer is created only after the wait succeeds, so a cancelled wait never
			// releases a slot it did not take.
			using var _ = new Defer(Act: () => { _semaphore.Release(); });

			var obj = await _context.BiosmartPerson.FirstOrDefaultAsync(person => person.Uid == uid, cancellationToken: token);
			// The with expression returns a copy, not the tracked instance, so caller edits are
			// not saved by later SaveChangesAsync calls.
			return obj is null ? default : obj with { } ?? default;
		}

		public async ValueTask<BiosmartPerson?> GetPerson(int id, CancellationToken token)
		{
			_logger.LogDebug(eventId: BiosmartConsts.LogId, message: "BioSmart repository get person with id: {0}", args: id);
			await _semaphore.WaitAsync(token);
			using var _ = new Defer(Act: () => { _semaphore.Release(); });

			// FindAsync looks up by primary key and can return an already tracked entity without a
			// database query.
			var obj = await _context.BiosmartPerson.FindAsync(keyValues: new object[] { id }, cancellationToken: token);
			return obj is null ? default : obj with { } ?? default;
		}

		public async ValueTask UpdatePerson(Person person, CancellationToken token)
		{
			_logger.LogDebug(eventId: BiosmartConsts.LogId, message: "BioSmart repository update person with uid: {0}", args: person.Uid);
			await _semaphore.WaitAsync(token);
			using var _ = new Defer(Act: () => { _semaphore.Release(); });

			var obj = await _context.BiosmartPerson.FirstOrDefaultAsync(prsn => prsn.Uid == person.Uid, cancellationToken: token);
			if (obj is not null)
			{
				obj.Uid = person.Uid;
				obj.Name = person.Bio.Surname;
			}
			else
			{
				var newObj = new BiosmartPerson {
					Uid = person.Uid,
					Name = person.Bio.Surname,
				};

				// Added entities are written by the single SaveChangesAsync below, along with any
				// modification in the other branch.
				await _context.AddAsync(newObj, token);
			}

			await _context.SaveChangesAsync(token);
		}

		public async ValueTask DeletePerson(int id, CancellationToken token)
		{
			_logger.LogDebug(eventId: BiosmartConsts.LogId, message: "BioSmart repository delete person with id: {0}", args: id);
			await _semaphore.WaitAsync(token);
			using var _ = new Defer(Act: () => { _semaphore.Release(); });

			var obj = await _context.BiosmartPerson.FindAsync(keyValues: new object[] { id }, cancellationToken: token);
			if (obj is not null)
			{
				_context.BiosmartPerson.Remove(obj);
				await _context.SaveChangesAsync(token);
			}
		}

		public async ValueTask DeleteAllPersons(CancellationToken token)
		{
			_logger.LogDebug(eventId: BiosmartConsts.LogId, message: "BioSmart repository delete all persons");
			await _semaphore.WaitAsync(token);
			using var _ = new Defer(Act: () => { _semaphore.Release(); });

			// Raw SQL runs immediately and bypasses the change tracker, so entities the context
			// already tracks stay in memory.
			await _context.Database.ExecuteSqlRawAsync("DELETE FROM BiosmartPerson;", cancellationToken: token);
			await _context.SaveChangesAsync(token);
		}

		public void Dispose()
		{
			// Only the semaphore is disposed here; the injected context is not.
			_semaphore.Dispose();
		}

		/// <summary>
		/// Runs its action when disposed, so a using declaration releases the lock at scope end.
		/// </summary>
		private record struct Defer(Action Act) : IDisposable
		{
			public void Dispose()
			{
				Act.Invoke();
			}
		}
	}
}
