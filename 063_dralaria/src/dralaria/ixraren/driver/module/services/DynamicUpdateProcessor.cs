/*
 * A background service polls a DynamicClient for change records, groups them by transaction, and
 * sends each group to every device uid of the driver's controllers. Each change becomes a call of
 * the form consumer.Update(before, after), where "after" is read from an IDataProvider and
 * "before" is rebuilt by undoing the change on that current state. Creates pass null as the before
 * value and deletes pass null as the after value. The consumers come from factories matched by
 * assembly name and are cached per uid in _dataConsumers across polls. The poll loop and that
 * cache are touched only from ExecuteAsync.
 */
using Ixraren.Am.Dynamic;
using dralaria.ixraren.driver.module.adapters.access_manager;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.primitives.service.interfaces;
using AutoMapper;
using Grpc.Core;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Am = Ixraren.Am.Dynamic;

namespace dralaria.ixraren.driver.module.services;

/// <summary>
/// Processes dynamic updates from AccessManager to driver data source.
/// </summary>
internal class DynamicUpdateProcessor : BackgroundService {
	/// <summary>
	/// The context supplies the client, data providers, consumer factories and device controllers
	/// on every poll. The mapper turns server records into driver model types, mostly to rebuild
	/// the "before" state.
	/// </summary>
	public DynamicUpdateProcessor(IDriverContext context, IMapper mapper, ILogger<DynamicUpdateProcessor> logger) {
		_context = context;
		_mapper  = mapper;
		_logger  = logger;
	}

	/// <summary>
	/// Runs until the host's token is cancelled. Cancellation ends the loop when Task.Delay throws
	/// OperationCanceledException, since the loop condition itself never ends. A failure anywhere
	/// in one poll is logged by the outer catch, and the next poll starts after the usual delay.
	/// </summary>
	protected override async Task ExecuteAsync(CancellationToken token) {
		// Generated once per service instance, so every ListUpdates call from this instance sends
		// the same Uuid.
		var uuid = Guid.NewGuid();
		while (true) {
			await Task.Yield();
			// Three seconds pass between polls. An empty response adds five more, so a quiet
			// server is polled about every eight seconds.
			await Task.Delay(TimeSpan.FromSeconds(3), token);

			if (token.IsCancellationRequested)
				break;

			// Nothing is polled until the context has a non-empty ContextUID.
			if (String.IsNullOrEmpty(_context.ContextUID))
				continue;

			// The factories and the client are looked up on every iteration and are not kept
			// between polls.
			var factories = _context.GetService<IEnumerable<IFactoryDataProcessor>>().ToList()
			                ?? throw new RpcException(new(StatusCode.Internal, "Cannot get data processor factories"));

			var client = _context.GetService<DynamicClient>();
			try {
				// One batch is fetched per poll. That batch is then sent, unchanged, to each
				// device.
				var response = await client.ListUpdates(new() { Uuid = uuid.ToString() }, token);
				// Controllers with no uids are dropped. The Where is lazy, so the query runs when
				// the foreach below enumerates it.
				var controllers = _context.GetDeviceControllers().Where(x => x.Uids.Any());
				// An empty batch skips the controller walk entirely and waits the extra five
				// seconds before the next poll.
				if (response.Updates.Count == 0) {
					await Task.Delay(TimeSpan.FromSeconds(5), token);
					continue;
				}

				foreach (var controller in controllers) {
					foreach (var uid in controller.Uids) {
						// A consumer is created the first time a uid is seen and is then reused
						// for every later batch.
						if (!_dataConsumers.TryGetValue(uid, out var consumer)) {
							consumer = createConsumer(factories, controller.AsmName, uid);
							// A uid whose controller AsmName matches no factory is skipped without
							// being cached. Creation is tried again on the next poll, so a factory
							// that appears later is picked up.
							if (consumer is null)
								continue;

							_dataConsumers[uid] = consumer;
						}

						// Every device gets the same batch of updates in turn. An exception for one
						// device is logged and delivery carries on with the remaining devices.
						try {
							await processUpdates(consumer, response.Updates, token);
						} catch (Exception err) when (!token.IsCancellationRequested) {
							_logger.LogError(err, "Dynamic update processing failed for {uid}", uid);
						}
					}
				}
			} catch (Exception err) {
				// A failed ListUpdates call, or a failure outside the per-device try, lands here
				// and only this poll is lost.
				_logger.LogError(err, "Dynamic update processing failed");
			}
		}
	}

	/// <summary>
	/// The first factory whose AsmName equals the controller's wins. The result is null when none
	/// matches, and the caller treats that as "skip this uid".
	/// </summary>
	private static IDataConsumer? createConsumer(IEnumerable<IFactoryDataProcessor> factories, string asmName, string uid) {
		var factory = factories.FirstOrDefault(x => x.AsmName == asmName);
		return factory?.CreateConsumer(uid);
	}

	/// <summary>
	/// Each transaction is handled as a unit. GroupBy keeps groups in the order their hash first
	/// appears, and keeps the updates inside a group in their original order. The model case of a
	/// transaction's first update decides how the whole transaction is read. The ModelCase strings
	/// are built only when Trace logging is on.
	/// </summary>
	private async Task processUpdates(IDataConsumer consumer, ICollection<ListUpdatesResponse.Types.Update> updates, CancellationToken token) {
		if (_logger.IsEnabled(LogLevel.Trace))
			_logger.LogTrace("Dynamic updates: [{0}]", String.Join(", ", updates.Select(x => x.ModelCase)));

		var transactions = updates.GroupBy(x => x.TransactionHash);
		foreach (var trans in transactions) {
			var updatesInTrans = trans.ToList();
			if (_logger.IsEnabled(LogLevel.Trace))
				_logger.LogTrace("Transaction updates: [{0}]", String.Join(", ", updatesInTrans.Select(x => x.ModelCase)));

			var upd = updatesInTrans.FirstOrDefault();
			if (upd is null)
				continue;

			// Only the first update's kind is switched on. For example, a transaction whose first
			// update is an Identifier change handles only its Identifier updates, and an
			// AccessPoint update in the same transaction is never delivered.
			switch (upd.ModelCase) {
				case ListUpdatesResponse.Types.Update.ModelOneofCase.None:
				// None and IdentifierLevel transactions are dropped without any consumer call.
				case ListUpdatesResponse.Types.Update.ModelOneofCase.IdentifierLevel: break;
				case ListUpdatesResponse.Types.Update.ModelOneofCase.Department:
				case ListUpdatesResponse.Types.Update.ModelOneofCase.DepartmentLevel: {
					// Department records and department-level links are grouped by department id.
					// The key is taken from the new record, then the old record, then the link's
					// new or old DepartmentId. For example, a change to department D1 plus two
					// links for D1 form one group. Updates of any other kind get a null key and
					// fall into a group with no department and no links, which
					// processDepartmentDynamic ignores.
					var departmentUpdates = updatesInTrans.GroupBy(x => x.Department?.NewOne?.Id ?? x.Department?.OldOne?.Id ?? x.DepartmentLevel?.NewOne?.DepartmentId ?? x.DepartmentLevel?.OldOne?.DepartmentId);
					foreach (var departmentUpdate in departmentUpdates) {
						// A group may hold links but no department record. In that case department
						// is null, and processDepartmentDynamic sends it to the link-only
						// overload.
						var department      = departmentUpdate.FirstOrDefault(x => x.ModelCase == ListUpdatesResponse.Types.Update.ModelOneofCase.Department)?.Department;
						var lnDepLvlUpdates = departmentUpdate.Where(x => x.ModelCase == ListUpdatesResponse.Types.Update.ModelOneofCase.DepartmentLevel).Select(x => x.DepartmentLevel!).ToList();
						await processDepartmentDynamic(consumer, department!, lnDepLvlUpdates, token);
					}

					break;
				}
				case ListUpdatesResponse.Types.Update.ModelOneofCase.Person:
				case ListUpdatesResponse.Types.Update.ModelOneofCase.PersonLevel: {
					// Same grouping as for departments, keyed by person id from the person record
					// or from its PersonLevel links.
					var personUpdates = updatesInTrans.GroupBy(x => x.Person?.NewOne?.Id ?? x.Person?.OldOne?.Id ?? x.PersonLevel?.NewOne?.PersonId ?? x.PersonLevel?.OldOne?.PersonId);
					foreach (var personUpdate in personUpdates) {
						var person        = personUpdate.FirstOrDefault(x => x.ModelCase == ListUpdatesResponse.Types.Update.ModelOneofCase.Person)?.Person;
						var lnPersLvlList = personUpdate.Where(x => x.ModelCase == ListUpdatesResponse.Types.Update.ModelOneofCase.PersonLevel).Select(x => x.PersonLevel!).ToList();

						// A null person is handled by processPersonDynamic, which takes the
						// link-only path or does nothing.
						await processPersonDynamic(consumer, person!, lnPersLvlList, token);
					}

					break;
				}
				// For these single-entity kinds, every update of the transaction that has the same
				// kind as the first one is processed.
				case ListUpdatesResponse.Types.Update.ModelOneofCase.Identifier: {
					foreach (var u in updatesInTrans.Where(x => x.ModelCase == upd.ModelCase))
						await processIdentifierDynamic(consumer, u.Identifier!, token);
					break;
				}
				case ListUpdatesResponse.Types.Update.ModelOneofCase.AccessPoint: {
					foreach (var u in updatesInTrans.Where(x => x.ModelCase == upd.ModelCase))
						await processAccessPointDynamic(consumer, u.AccessPoint!, token);
					break;
				}
				case ListUpdatesResponse.Types.Update.ModelOneofCase.AccessLevel: {
					foreach (var u in updatesInTrans.Where(x => x.ModelCase == upd.ModelCase))
						await processAccessLevelDynamic(consumer, u.AccessLevel!, token);
					break;
				}
				case ListUpdatesResponse.Types.Update.ModelOneofCase.Timezone: {
					foreach (var u in updatesInTrans.Where(x => x.ModelCase == upd.ModelCase))
						await processTimezoneDynamic(consumer, u.Timezone!, token);
					break;
				}
				case ListUpdatesResponse.Types.Update.ModelOneofCase.Photo: {
					foreach (var u in updatesInTrans.Where(x => x.ModelCase == upd.ModelCase))
						await processPhotoDynamic(consumer, u.Photo!, token);
					break;
				}
				case ListUpdatesResponse.Types.Update.ModelOneofCase.ShiftInterval: {
					foreach (var u in updatesInTrans.Where(x => x.ModelCase == upd.ModelCase))
						await processShiftIntervalDynamic(consumer, u.ShiftInterval!, token);
					break;
				}
				case ListUpdatesResponse.Types.Update.ModelOneofCase.Interval: {
					foreach (var u in updatesInTrans.Where(x => x.ModelCase == upd.ModelCase))
						await processIntervalDynamic(consumer, u.Interval!, token);
					break;
				}
			}
		}
	}

	/// <summary>
	/// An update's form decides the operation: a missing OldOne means create, a missing NewOne
	/// means delete, and both present means update.
	/// </summary>
	private async Task processAccessPointDynamic(IDataConsumer consumer, AccessPointUpdate update, CancellationToken token) {
		if (update.OldOne == null) {
			_logger.LogDebug("Dynamic AP create {uid}", update.NewOne.Id);
			await processAccessPointCreate(consumer, update, token);
		} else if (update.NewOne == null) {
			_logger.LogDebug("Dynamic AP delete {uid}", update.OldOne.Id);
			await processAccessPointDelete(consumer, update, token);
		} else {
			_logger.LogDebug("Dynamic AP update {uid}", update.NewOne.Id);
			await processAccessPointUpdate(consumer, update, token);
		}
	}

	/// <summary>
	/// An access point change is delivered as a change to its owning level. The current level is
	/// read from the provider, and the before state is the same level as it was without this access
	/// point.
	/// </summary>
	private async Task processAccessPointCreate(IDataConsumer consumer, AccessPointUpdate update, CancellationToken token) {
		var provider = _context.GetService<IDataProvider<Level>>();
		var lvl      = await provider.Get(update.NewOne.AccessLevelId, token);
		if (lvl is null) {
			return;
		}

		// The before state drops the newly created point. For example, a level with points [P1,
		// P2], where P2 is new, yields before = [P1].
		var aps = lvl.AccessPoints.Where(x => x.Uid != update.NewOne.Id).ToList();
		var res = lvl with { AccessPoints = aps };
		await consumer.Update(res, lvl, token);
	}

	/// <summary>
	/// After a delete, the provider's level no longer needs the point. The before state is that
	/// level with the server's old record mapped and appended.
	/// </summary>
	private async Task processAccessPointDelete(IDataConsumer consumer, AccessPointUpdate update, CancellationToken token) {
		var provider = _context.GetService<IDataProvider<Level>>();
		var lvl      = await provider.Get(update.OldOne.AccessLevelId, token);
		if (lvl is null) {
			return;
		}

		// The mapped old point is appended at the end, so its position in the list can differ from
		// where it originally sat.
		var aps = new List<AccessPoint>(lvl.AccessPoints) { _mapper.Map<AccessPoint>(update.OldOne) };
		var res = lvl with { AccessPoints = aps };
		await consumer.Update(res, lvl, token);
	}

	/// <summary>
	/// The level is looked up through the new record's AccessLevelId.
	/// </summary>
	private async Task processAccessPointUpdate(IDataConsumer consumer, AccessPointUpdate update, CancellationToken token) {
		var provider = _context.GetService<IDataProvider<Level>>();
		var lvl      = await provider.Get(update.NewOne.AccessLevelId, token);
		if (lvl is null) {
			return;
		}

		// The entry with the old id is swapped for the mapped old record, and every other point is
		// kept as it is.
		var aps = lvl.AccessPoints.Select(x => x.Uid == update.OldOne.Id
			                                       ? _mapper.Map<AccessPoint>(update.OldOne)
			                                       : x).ToList();

		var res = lvl with { AccessPoints = aps };
		await consumer.Update(res, lvl, token);
	}

	/// <summary>
	/// Creates and deletes of the department record ignore the links. An update with both records
	/// present includes them. A null update with at least one link runs the link-only overload. A
	/// record with both sides null, or a null update with no links, does nothing.
	/// </summary>
	private async Task processDepartmentDynamic(IDataConsumer consumer, Am.DepartmentUpdate? update, IReadOnlyCollection<Am.LinkDepartmentLevelUpdate> links, CancellationToken token) {
		await (update switch { { OldOne: null, NewOne: not null } => processDepartmentCreate(consumer, update, token),
		                       { OldOne: not null, NewOne: null } => processDepartmentDelete(consumer, update, token),
		                       { NewOne: not null }               => processDepartmentUpdate(consumer, update, links, token),
		                       null                               => links.Any() ? processDepartmentUpdate(consumer, links, token) : Task.CompletedTask,
		                       _                                  => Task.CompletedTask });
	}

	/// <summary>
	/// The created department and then each person in every department that SelectMany() yields are
	/// reported as new. The consumer sees the department before its people.
	/// </summary>
	private async Task processDepartmentCreate(IDataConsumer consumer, Am.DepartmentUpdate update, CancellationToken token) {
		var provider   = _context.GetService<IDataProvider<Department>>();
		var department = await provider.Get(update.NewOne.Id, token);
		if (department is null)
			return;

		await consumer.Update((Department?)null, department, token);

		foreach (var dep in department.SelectMany()) {
			foreach (var person in dep.People) {
				await consumer.Update<Person>(null, person, token);
			}
		}
	}

	/// <summary>
	/// The deleted department is rebuilt from the server's old record. Its people are reported as
	/// deleted first and the department last, which reverses the create order.
	/// </summary>
	private async Task processDepartmentDelete(IDataConsumer consumer, Am.DepartmentUpdate update, CancellationToken token) {
		var department = _mapper.Map<Department>(update.OldOne);
		foreach (var dep in department.SelectMany()) {
			foreach (var person in dep.People) {
				await consumer.Update(person, (Person?)null, token);
			}
		}

		await consumer.Update(department, (Department?)null, token);
	}

	/// <summary>
	/// Used only when links changed without a department record. It rewrites the before access
	/// levels of the department's people.
	/// </summary>
	private async Task processDepartmentUpdate(IDataConsumer consumer, IReadOnlyCollection<Am.LinkDepartmentLevelUpdate> links, CancellationToken token) {
		var provider       = _context.GetService<IDataProvider<Department>>();
		var levelProvider  = _context.GetService<IDataProvider<Level>>();
		// The department id comes from the first link, which the caller guarantees exists. The old
		// side is checked before the new side.
		var departmentUuid = links.FirstOrDefault()?.OldOne?.DepartmentId ?? links.FirstOrDefault()?.NewOne?.DepartmentId ?? "";
		var department     = await provider.Get(departmentUuid, token);
		if (department is null)
			return;

		// AccessLevels
		var addedLevelDescriptors   = links.Where(x => x is { OldOne: null, NewOne: not null }).Select(x => x.NewOne);
		// A link with only a NewOne counts as added and one with only an OldOne counts as removed.
		// Links with both sides set are in neither list.
		var removedLevelDescriptors = links.Where(x => x is { OldOne: not null, NewOne: null }).Select(x => x.OldOne);

		// Levels built from only the removed links' ids are the query for FindAllPaged. The items
		// of every page are collected, so a large result is read fully before any person is
		// touched.
		var lvls         = removedLevelDescriptors.Select(x => new Level(x.AccessLevelId, null, null)).ToArray();
		var removedLevel = new List<Level>(lvls.Length);
		await foreach (var list in levelProvider.FindAllPaged(lvls, token)) {
			foreach (var level in list.Items) {
				removedLevel.Add(level);
			}
		}

		// Only people whose InheritLevels is non-empty are updated. Everyone else in the
		// department gets no call.
		foreach (var person in department.People.Where(x => x.AccessData.InheritLevels.Any())) {
			// For example, a person with levels [A, B, C], an added link to B and a removed link
			// to D gets before = [A, C, D]. In words, the before state is the current levels minus
			// the newly linked ones, plus the unlinked ones.
			var levels = person.AccessData.Levels
			                   .Where(x => addedLevelDescriptors.All(l => l.AccessLevelId != x.Uid))
			                   .ToList();

			// Removed levels are appended without checking for an existing copy, so a level
			// already in the list appears twice.
			levels.AddRange(removedLevel);

			var updated = person with { AccessData = person.AccessData with { Levels = levels } };
			await consumer.Update(updated, person, token);
		}
	}

	/// <summary>
	/// The department itself is reported first as old-record-to-current. After that, its inheriting
	/// people get the same level rebuild as the link-only overload.
	/// </summary>
	private async Task processDepartmentUpdate(IDataConsumer consumer, Am.DepartmentUpdate update, IReadOnlyCollection<Am.LinkDepartmentLevelUpdate> links, CancellationToken token) {
		var provider      = _context.GetService<IDataProvider<Department>>();
		var levelProvider = _context.GetService<IDataProvider<Level>>();
		var department    = await provider.Get(update.NewOne.Id, token);
		if (department is null)
			return;

		// The before department comes from the server's old record, so field changes show up as
		// well as level changes.
		var oldDepartment = _mapper.Map<Department>(update.OldOne);
		await consumer.Update(oldDepartment, department, token);

		// AccessLevels
		var addedLevelDescriptors   = links.Where(x => x is { OldOne: null, NewOne: not null }).Select(x => x.NewOne);
		var removedLevelDescriptors = links.Where(x => x is { OldOne: not null, NewOne: null }).Select(x => x.OldOne);

		var lvls         = removedLevelDescriptors.Select(x => new Level(x.AccessLevelId, null, null)).ToArray();
		var removedLevel = new List<Level>(lvls.Length);
		await foreach (var list in levelProvider.FindAllPaged(lvls, token)) {
			foreach (var level in list.Items) {
				removedLevel.Add(level);
			}
		}

		// Only people flagged InheritAccessLevels in the new record are indexed. ToDictionary
		// throws on a duplicate person id, which ends delivery of this batch to the current
		// device.
		var people = update.NewOne.People.Where(x => x.InheritAccessLevels).ToDictionary(x => x.Id);
		foreach (var person in department.People.Where(x => x.AccessData.InheritLevels.Any())) {
			// A person missing from that index contributes no extra levels to subtract.
			var levels = people.TryGetValue(person.Uid, out var p) ? p.AccessLevels : [];

			// Levels named for this person in the new department record are removed as well. For
			// example, current [A, B, C], a record listing C and an added link B give [A], before
			// any removed levels are appended.
			var newPersonAccessLevels = person.AccessData.Levels.Where(x => levels.All(l => l.Id != x.Uid))
			                                  .Where(x => addedLevelDescriptors.All(l => l.AccessLevelId != x.Uid))
			                                  .ToList();

			newPersonAccessLevels.AddRange(removedLevel);

			var updated = person with { AccessData = person.AccessData with { Levels = newPersonAccessLevels } };
			await consumer.Update(updated, person, token);
		}
	}

	/// <summary>
	/// Same dispatch as for access points: a missing OldOne means create, a missing NewOne means
	/// delete, anything else means update.
	/// </summary>
	private async Task processIdentifierDynamic(IDataConsumer consumer, Am.IdentifierUpdate update, CancellationToken token) {
		if (update.OldOne == null) {
			_logger.LogDebug("Dynamic Identifier create {uid}", update.NewOne.Id);
			await processIdentifierCreate(consumer, update, token);
		} else if (update.NewOne == null) {
			_logger.LogDebug("Dynamic Identifier delete {uid}", update.OldOne.Id);
			await processIdentifierDelete(consumer, update, token);
		} else {
			_logger.LogDebug("Dynamic Identifier update {uid}", update.NewOne.Id);
			await processIdentifierUpdate(consumer, update, token);
		}
	}

	/// <summary>
	/// An identifier change is delivered as a change to its owning person, with the before state
	/// rebuilt from that person's current identifiers.
	/// </summary>
	private async Task processIdentifierCreate(IDataConsumer consumer, Am.IdentifierUpdate update, CancellationToken token) {
		var provider = _context.GetService<IDataProvider<Person>>();
		var person   = await provider.Get(update.NewOne.PersonId, token);
		if (person is null) {
			return;
		}

		// The before state leaves out the new identifier by matching its id.
		var ids = person.AccessData.Identifiers.Where(x => x.Uid != update.NewOne.Id).ToList();
		var res = person with { AccessData = person.AccessData with { Identifiers = ids } };
		await consumer.Update(res, person, token);
	}

	private async Task processIdentifierDelete(IDataConsumer consumer, Am.IdentifierUpdate update, CancellationToken token) {
		var provider = _context.GetService<IDataProvider<Person>>();
		var person   = await provider.Get(update.OldOne.PersonId, token);
		if (person is null) {
			return;
		}

		// The deleted identifier, mapped from the old record, is appended to the current list to
		// form the before state.
		var ids = new List<IIdentifier>(person.AccessData.Identifiers) { _mapper.Map<IIdentifier>(update.OldOne) };

		var res = person with { AccessData = person.AccessData with { Identifiers = ids } };
		await consumer.Update(res, person, token);
	}

	private async Task processIdentifierUpdate(IDataConsumer consumer, Am.IdentifierUpdate update, CancellationToken token) {
		var provider = _context.GetService<IDataProvider<Person>>();
		var person   = await provider.Get(update.NewOne.PersonId, token);
		if (person is null) {
			return;
		}

		// The identifier with the old id is replaced by the mapped old record, and the others are
		// kept.
		var ids = person.AccessData.Identifiers.Select(x => x.Uid == update.OldOne.Id
			                                                    ? _mapper.Map<IIdentifier>(update.OldOne)
			                                                    : x).ToList();

		var res = person with { AccessData = person.AccessData with { Identifiers = ids } };
		await consumer.Update(res, person, token);
	}

	/// <summary>
	/// Dispatch by which sides are present. An update with both sides null calls nothing.
	/// </summary>
	private async Task processAccessLevelDynamic(IDataConsumer consumer, Am.AccessLevelUpdate update, CancellationToken token) {
		await (update switch { { OldOne: null, NewOne: not null } => processAcceessLevelCreate(consumer, update, token),
		                       { OldOne: not null, NewOne: null } => processAccessLevelDelete(consumer, update, token),
		                       { NewOne: not null }               => processAccessLevelUpdate(consumer, update, token),
		                       _                                  => Task.CompletedTask });
	}

	/// <summary>
	/// The created level is read from the provider and reported with a null before state. If the
	/// provider has no level with that id, nothing is sent.
	/// </summary>
	private async Task processAcceessLevelCreate(IDataConsumer consumer, Am.AccessLevelUpdate update, CancellationToken token) {
		var provider = _context.GetService<IDataProvider<Level>>();
		var lvl      = await provider.Get(update.NewOne.Id, token);
		if (lvl is null) {
			return;
		}

		await consumer.Update((Level?)null, lvl, token);
	}

	private async Task processAccessLevelDelete(IDataConsumer consumer, Am.AccessLevelUpdate update, CancellationToken token) {
		// The before level is mapped from the server's old record, not read from the provider, and
		// the after state is null.
		var lvl = _mapper.Map<Level>(update.OldOne);
		await consumer.Update(lvl, null, token);
	}

	/// <summary>
	/// The after state is the provider's level and the before state is the mapped old record.
	/// </summary>
	private async Task processAccessLevelUpdate(IDataConsumer consumer, Am.AccessLevelUpdate update, CancellationToken token) {
		var provider = _context.GetService<IDataProvider<Level>>();
		var lvl      = await provider.Get(update.NewOne.Id, token);
		if (lvl is null) {
			return;
		}

		var oldLvl = _mapper.Map<Level>(update.OldOne);
		await consumer.Update(oldLvl, lvl, token);
	}

	/// <summary>
	/// Same five-way dispatch as processDepartmentDynamic, applied to a person and its level links.
	/// </summary>
	private async Task processPersonDynamic(IDataConsumer consumer, Am.PersonUpdate? update, IReadOnlyCollection<Am.LinkPersonLevelUpdate> links, CancellationToken token) {
		await (update switch { { OldOne: null, NewOne: not null } => processPersonCreate(consumer, update, token),
		                       { OldOne: not null, NewOne: null } => processPersonDelete(consumer, update, token),
		                       { NewOne: not null }               => processPersonUpdate(consumer, update, links, token),
		                       null                               => links.Any() ? processPersonUpdate(consumer, links, token) : Task.CompletedTask,
		                       _                                  => Task.CompletedTask });
	}

	/// <summary>
	/// The created person is reported with a null before state, and only if the provider returns
	/// it.
	/// </summary>
	private async Task processPersonCreate(IDataConsumer consumer, Am.PersonUpdate update, CancellationToken token) {
		var provider = _context.GetService<IDataProvider<Person>>();
		var person   = await provider.Get(update.NewOne.Id, token);
		if (person is null) {
			return;
		}

		await consumer.Update((Person?)null, person, token);
	}

	/// <summary>
	/// The before person is mapped from the old record, and the after state is null.
	/// </summary>
	private async Task processPersonDelete(IDataConsumer consumer, Am.PersonUpdate update, CancellationToken token) {
		var person = _mapper.Map<Person>(update.OldOne);
		await consumer.Update(person, null, token);
	}

	/// <summary>
	/// Used when only the person's level links changed. The person id comes from the first link,
	/// with the old side checked before the new side.
	/// </summary>
	private async Task processPersonUpdate(IDataConsumer consumer, IReadOnlyCollection<Am.LinkPersonLevelUpdate> links, CancellationToken token) {
		var provider    = _context.GetService<IDataProvider<Person>>();
		var lvlProvider = _context.GetService<IDataProvider<Level>>();
		var personUuid  = links.FirstOrDefault()?.OldOne?.PersonId ?? links.FirstOrDefault()?.NewOne?.PersonId ?? "";
		var person      = await provider.Get(personUuid, token);
		if (person is null) {
			return;
		}

		// AccessLevels
		var addedLevelDescriptors   = links.Where(x => x is { OldOne: null, NewOne: not null }).Select(x => x.NewOne);
		var removedLevelDescriptors = links.Where(x => x is { OldOne: not null, NewOne: null }).Select(x => x.OldOne);

		var lvls         = removedLevelDescriptors.Select(x => new Level(x.AccessLevelId, null, null)).ToArray();
		var removedLevel = new List<Level>(lvls.Length);
		await foreach (var list in lvlProvider.FindAllPaged(lvls, token)) {
			foreach (var level in list.Items) {
				removedLevel.Add(level);
			}
		}

		// Unlike the department rebuild, removed levels are first filtered out and then appended,
		// so each appears once. For example, current [A, C], added link C and removed link B give
		// [A] and then [A, B].
		var levels = person.AccessData.Levels.Where(x => removedLevel.All(l => l.Uid != x.Uid))
		                   .Where(x => addedLevelDescriptors.All(l => l.AccessLevelId != x.Uid))
		                   .ToList();

		levels.AddRange(removedLevel);
		var people = person with { AccessData = person.AccessData with { Levels = levels } };
		await consumer.Update(people, person, token);
	}

	/// <summary>
	/// Handles a person record change together with any links in the same transaction.
	/// </summary>
	private async Task processPersonUpdate(IDataConsumer consumer, Am.PersonUpdate update, IReadOnlyCollection<Am.LinkPersonLevelUpdate> links, CancellationToken token) {
		var provider    = _context.GetService<IDataProvider<Person>>();
		var lvlProvider = _context.GetService<IDataProvider<Level>>();
		var person      = await provider.Get(update.NewOne.Id, token);
		if (person is null) {
			return;
		}

		// AccessLevels
		var addedLevelDescriptors   = links.Where(x => x is { OldOne: null, NewOne: not null }).Select(x => x.NewOne);
		var removedLevelDescriptors = links.Where(x => x is { OldOne: not null, NewOne: null }).Select(x => x.OldOne);

		var lvls         = removedLevelDescriptors.Select(x => new Level(x.AccessLevelId, null, null)).ToArray();
		var removedLevel = new List<Level>(lvls.Length);
		await foreach (var list in lvlProvider.FindAllPaged(lvls, token)) {
			foreach (var level in list.Items) {
				removedLevel.Add(level);
			}
		}

		// The same rebuild as the link-only overload: current levels minus added links, plus
		// levels whose links were removed. The "before" person is taken from the server's old
		// record, so field changes are seen too.
		var newPersonAccessLevels = person.AccessData.Levels.Where(x => removedLevel.All(l => l.Uid != x.Uid))
		                                  .Where(x => addedLevelDescriptors.All(l => l.AccessLevelId != x.Uid))
		                                  .ToList();

		newPersonAccessLevels.AddRange(removedLevel);
		var people = _mapper.Map<Person>(update.OldOne) with { AccessData = person.AccessData with { Levels = newPersonAccessLevels } };
		await consumer.Update(people, person, token);
	}

	/// <summary>
	/// Dispatch by which sides are present. A timezone with both sides null is ignored.
	/// </summary>
	private async Task processTimezoneDynamic(IDataConsumer consumer, Am.TimezoneUpdate update, CancellationToken token) {
		await (update switch { { OldOne: null, NewOne: not null } => processTimezoneCreate(consumer, update, token),
		                       { OldOne: not null, NewOne: null } => processTimezoneDelete(consumer, update, token),
		                       { NewOne: not null }               => processTimezoneUpdate(consumer, update, token),
		                       _                                  => Task.CompletedTask });
	}

	private async Task processTimezoneCreate(IDataConsumer consumer, Am.TimezoneUpdate update, CancellationToken token) {
		var provider = _context.GetService<IDataProvider<Timezone>>();
		var tz       = await provider.Get(update.NewOne.Id, token);
		if (tz is null) {
			return;
		}

		await consumer.Update((Timezone?)null, tz, token);
	}

	/// <summary>
	/// The before timezone is mapped from the old record, and the after state is null.
	/// </summary>
	private async Task processTimezoneDelete(IDataConsumer consumer, Am.TimezoneUpdate update, CancellationToken token) {
		var tz = _mapper.Map<Timezone>(update.OldOne);
		await consumer.Update(tz, null, token);
	}

	/// <summary>
	/// Reported as mapped old record to the provider's current timezone.
	/// </summary>
	private async Task processTimezoneUpdate(IDataConsumer consumer, Am.TimezoneUpdate update, CancellationToken token) {
		var provider = _context.GetService<IDataProvider<Timezone>>();
		var tz       = await provider.Get(update.NewOne.Id, token);
		if (tz is null) {
			return;
		}

		var oldTz = _mapper.Map<Timezone>(update.OldOne);
		await consumer.Update(oldTz, tz, token);
	}

	/// <summary>
	/// A photo follows the same create, delete and update dispatch as an identifier.
	/// </summary>
	private async Task processPhotoDynamic(IDataConsumer consumer, Am.PhotoUpdate update, CancellationToken token) {
		if (update.OldOne == null) {
			_logger.LogDebug("Dynamic Photo create {uid}", update.NewOne.Id);
			await processPhotoCreate(consumer, update, token);
		} else if (update.NewOne == null) {
			_logger.LogDebug("Dynamic Photo delete {uid}", update.OldOne.Id);
			await processPhotoDelete(consumer, update, token);
		} else {
			_logger.LogDebug("Dynamic Photo update {uid}", update.NewOne.Id);
			await processPhotoUpdate(consumer, update, token);
		}
	}

	/// <summary>
	/// A photo change is sent as a change to the owning person's identifiers. The before list drops
	/// the entry with the photo's id.
	/// </summary>
	private async Task processPhotoCreate(IDataConsumer consumer, Am.PhotoUpdate update, CancellationToken token) {
		var provider = _context.GetService<IDataProvider<Person>>();
		var person   = await provider.Get(update.NewOne.PersonId, token);
		if (person is null) {
			return;
		}

		var ids = person.AccessData.Identifiers.Where(x => x.Uid != update.NewOne.Id).ToList();

		var res = person with { AccessData = person.AccessData with { Identifiers = ids } };
		await consumer.Update(res, person, token);
	}

	private async Task processPhotoDelete(IDataConsumer consumer, Am.PhotoUpdate update, CancellationToken token) {
		var provider = _context.GetService<IDataProvider<Person>>();
		var person   = await provider.Get(update.OldOne.PersonId, token);
		if (person is null) {
			return;
		}

		// The old photo record is mapped to an IIdentifier and appended to form the before
		// identifiers.
		var ids = new List<IIdentifier>(person.AccessData.Identifiers) { _mapper.Map<IIdentifier>(update.OldOne) };

		var res = person with { AccessData = person.AccessData with { Identifiers = ids } };
		await consumer.Update(res, person, token);
	}

	private async Task processPhotoUpdate(IDataConsumer consumer, Am.PhotoUpdate update, CancellationToken token) {
		var provider = _context.GetService<IDataProvider<Person>>();
		var person   = await provider.Get(update.NewOne.PersonId, token);
		if (person is null) {
			return;
		}

		// The identifier with the photo's old id is replaced by the mapped old record.
		var ids = person.AccessData.Identifiers.Select(x => x.Uid == update.OldOne.Id
			                                                    ? _mapper.Map<IIdentifier>(update.OldOne)
			                                                    : x).ToList();

		var res = person with { AccessData = person.AccessData with { Identifiers = ids } };
		await consumer.Update(res, person, token);
	}

	/// <summary>
	/// Shift intervals use the same create, delete and update dispatch.
	/// </summary>
	private async Task processShiftIntervalDynamic(IDataConsumer consumer, Am.ShiftIntervalUpdate update, CancellationToken token) {
		if (update.OldOne == null) {
			_logger.LogDebug("Dynamic ShiftInterval create {uid}", update.NewOne.Id);
			await processShiftIntervalCreate(consumer, update, token);
		} else if (update.NewOne == null) {
			_logger.LogDebug("Dynamic ShiftInterval delete {uid}", update.OldOne.Id);
			await processShiftIntervalDelete(consumer, update, token);
		} else {
			_logger.LogDebug("Dynamic ShiftInterval update {uid}", update.NewOne.Id);
			await processShiftIntervalUpdate(consumer, update, token);
		}
	}

	/// <summary>
	/// A shift interval change is sent as a change to its owning timezone. The before state leaves
	/// out the new interval.
	/// </summary>
	private async Task processShiftIntervalCreate(IDataConsumer consumer, Am.ShiftIntervalUpdate update, CancellationToken token) {
		var provider = _context.GetService<IDataProvider<Timezone>>();
		var tz       = await provider.Get(update.NewOne.TimezoneId, token);
		if (tz is null) {
			return;
		}

		var sis = tz.ShiftworkIntervals.Where(x => x.Uid != update.NewOne.Id).ToList();
		var res = tz with { ShiftworkIntervals = sis };
		await consumer.Update(res, tz, token);
	}

	private async Task processShiftIntervalDelete(IDataConsumer consumer, Am.ShiftIntervalUpdate update, CancellationToken token) {
		var provider = _context.GetService<IDataProvider<Timezone>>();
		var tz       = await provider.Get(update.OldOne.TimezoneId, token);
		if (tz is null) {
			return;
		}

		// The mapped old shift interval is appended to the timezone's current list to form the
		// before state.
		var sis = new List<TimezoneShiftworkInterval>(tz.ShiftworkIntervals) { _mapper.Map<TimezoneShiftworkInterval>(update.OldOne) };
		var res = tz with { ShiftworkIntervals = sis };
		await consumer.Update(res, tz, token);
	}

	private async Task processShiftIntervalUpdate(IDataConsumer consumer, Am.ShiftIntervalUpdate update, CancellationToken token) {
		var provider = _context.GetService<IDataProvider<Timezone>>();
		var tz       = await provider.Get(update.NewOne.TimezoneId, token);
		if (tz is null) {
			return;
		}

		// The entry with the old id is swapped for the mapped old record. The timezone itself is
		// looked up through the new record's TimezoneId.
		var sis = tz.ShiftworkIntervals.Select(x => x.Uid == update.OldOne.Id
			                                            ? _mapper.Map<TimezoneShiftworkInterval>(update.OldOne)
			                                            : x).ToList();

		var res = tz with { ShiftworkIntervals = sis };
		await consumer.Update(res, tz, token);
	}

	/// <summary>
	/// Intervals use the same create, delete and update dispatch as shift intervals.
	/// </summary>
	private async Task processIntervalDynamic(IDataConsumer consumer, Am.IntervalUpdate update, CancellationToken token) {
		if (update.OldOne == null) {
			_logger.LogDebug("Dynamic Interval create {uid}", update.NewOne.Id);
			await processIntervalCreate(consumer, update, token);
		} else if (update.NewOne == null) {
			_logger.LogDebug("Dynamic Interval delete {uid}", update.OldOne.Id);
			await processIntervalDelete(consumer, update, token);
		} else {
			_logger.LogDebug("Dynamic Interval update {uid}", update.NewOne.Id);
			await processIntervalUpdate(consumer, update, token);
		}
	}

	private async Task processIntervalCreate(IDataConsumer consumer, Am.IntervalUpdate update, CancellationToken token) {
		var provider = _context.GetService<IDataProvider<Timezone>>();
		var tz       = await provider.Get(update.NewOne.TimezoneId, token);
		if (tz is null) {
			return;
		}

		// The before intervals leave out the newly created one.
		var intervals = tz.Intervals.Where(x => x.Uid != update.NewOne.Id).ToList();
		var res       = tz with { Intervals = intervals };
		await consumer.Update(res, tz, token);
	}

	private async Task processIntervalDelete(IDataConsumer consumer, Am.IntervalUpdate update, CancellationToken token) {
		var provider = _context.GetService<IDataProvider<Timezone>>();
		var tz       = await provider.Get(update.OldOne.TimezoneId, token);
		if (tz is null) {
			return;
		}

		// The mapped old interval is appended to the current list to form the before state.
		var intervals = new List<TimezoneInterval>(tz.Intervals) { _mapper.Map<TimezoneInterval>(update.OldOne) };
		var res       = tz with { Intervals = intervals };
		await consumer.Update(res, tz, token);
	}

	private async Task processIntervalUpdate(IDataConsumer consumer, Am.IntervalUpdate update, CancellationToken token) {
		var provider = _context.GetService<IDataProvider<Timezone>>();
		var tz       = await provider.Get(update.NewOne.TimezoneId, token);
		if (tz is null) {
			return;
		}

		// The interval with the old id is replaced by the mapped old record.
		var intervals = tz.Intervals.Select(x => x.Uid == update.OldOne.Id
			                                         ? _mapper.Map<TimezoneInterval>(update.OldOne)
			                                         : x).ToList();

		var res = tz with { Intervals = intervals };
		await consumer.Update(res, tz, token);
	}

	private async Task processPersonLevelDynamic(IDataConsumer consumer, Am.LinkPersonLevelUpdate update, CancellationToken token) {
		if (update.OldOne != null) {
			await processPersonLevelDelete(consumer, update, token);
		} else {
			await processPersonLevelCreate(consumer, update, token);
		}
	}

	private async Task processPersonLevelCreate(IDataConsumer consumer, Am.LinkPersonLevelUpdate update, CancellationToken token) {
		var provider    = _context.GetService<IDataProvider<Person>>();
		var lvlProvider = _context.GetService<IDataProvider<Level>>();

		var person = await provider.Get(update.NewOne.PersonId, token);
		var lvl    = await lvlProvider.Get(update.NewOne.AccessLevelId, token);
		if (person is null || lvl is null) {
			return;
		}

		var levels = person.AccessData.Levels.Where(x => x.Uid != lvl.Uid).ToList();

		var res = person with { AccessData = person.AccessData with { Levels = levels } };
		await consumer.Update(res, person, token);
	}

	private async Task processPersonLevelDelete(IDataConsumer consumer, Am.LinkPersonLevelUpdate update, CancellationToken token) {
		var provider    = _context.GetService<IDataProvider<Person>>();
		var lvlProvider = _context.GetService<IDataProvider<Level>>();

		var person = await provider.Get(update.OldOne.PersonId, token);
		var lvl    = await lvlProvider.Get(update.OldOne.AccessLevelId, token);
		if (person is null || lvl is null) {
			return;
		}

		var levels = new List<Level>(person.AccessData.Levels) { lvl };

		var res = person with { AccessData = person.AccessData with { Levels = levels } };
		await consumer.Update(res, person, token);
	}

	private async Task processDepartmentLevelDynamic(IDataConsumer consumer, Am.LinkDepartmentLevelUpdate update, CancellationToken token) {
		if (update.OldOne != null) {
			await processDepartmentLevelDelete(consumer, update, token);
		} else {
			await processDepartmentLevelCreate(consumer, update, token);
		}

		var provider = _context.GetService<IDataProvider<Department>>();
		var dep      = await provider.Get(update.NewOne.DepartmentId, token);
		if (dep is null) {
			return;
		}

		foreach (var person in dep.People) {
			var res = person with { AccessData = person.AccessData with { InheritLevels = Array.Empty<Level>() } };
			await consumer.Update(res, person, token);
		}
	}

	private async Task processDepartmentLevelCreate(IDataConsumer consumer, Am.LinkDepartmentLevelUpdate update, CancellationToken token) {
		var provider    = _context.GetService<IDataProvider<Department>>();
		var lvlProvider = _context.GetService<IDataProvider<Level>>();

		var department = await provider.Get(update.NewOne.DepartmentId, token);
		var lvl        = await lvlProvider.Get(update.NewOne.AccessLevelId, token);
		if (department is null || lvl is null) {
			return;
		}

		foreach (var person in department.People) {
			// ReSharper disable once SuggestVarOrType_SimpleTypes
			List<Level> levels = [.. person.AccessData.Levels.Where(x => x.Uid != lvl.Uid)];

			var res = person with { AccessData = person.AccessData with { Levels = levels } };
			await consumer.Update(res, person, token);
		}
	}

	private async Task processDepartmentLevelDelete(IDataConsumer consumer, Am.LinkDepartmentLevelUpdate update, CancellationToken token) {
		var provider    = _context.GetService<IDataProvider<Department>>();
		var lvlProvider = _context.GetService<IDataProvider<Level>>();

		var department = await provider.Get(update.NewOne.DepartmentId, token);
		var lvl        = await lvlProvider.Get(update.NewOne.AccessLevelId, token);
		if (department is null || lvl is null) {
			return;
		}

		foreach (var person in department.People) {
			var levels = new List<Level>(person.AccessData.Levels) { lvl };

			var res = person with { AccessData = person.AccessData with { Levels = levels } };
			await consumer.Update(res, person, token);
		}
	}

	/// <summary>
	/// Holds one consumer per device uid, kept for the service's lifetime. Entries are added in
	/// ExecuteAsync and are never removed, so a uid that leaves its controller keeps its cached
	/// consumer.
	/// </summary>
	private readonly Dictionary<string, IDataConsumer> _dataConsumers = new();

	private readonly IDriverContext             _context;
	private readonly IMapper                    _mapper;
	private readonly ILogger<DynamicUpdateProcessor> _logger;
}
