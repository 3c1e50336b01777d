/*
 * Reads the device's event journal as an endless stream of converted events. GetEvent loads the
 * device record and repeatedly runs one pass of getEevents, waiting half a second after a pass
 * that yields nothing. Each pass first sends a one-event probe and lowers the stored LastId when
 * the probe reports a smaller id. It then subscribes from LastId, yields only newer events, and on
 * a done reply saves the highest id seen, unsubscribes and cancels its linked token. The
 * indication methods throw NotSupportedException.
 */
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Threading.Channels;
using dralaria.driver.perco.module.api.impl.data;
using dralaria.driver.perco.module.api.interfaces;
using dralaria.driver.perco.module.api.model;
using dralaria.driver.perco.module.api.model.v2.journal;
using dralaria.driver.perco.module.api.model.v3;
using dralaria.driver.perco.module.api.model.v3.events;
using dralaria.driver.perco.module.api.models;
using dralaria.driver.perco.module.interfaces.resource;
using dralaria.driver.perco.module.services.perco;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.perco.module.api.impl.api_v3;

internal class EventApi : BaseApi, IEventApi {
	/// <summary>
	/// Repository that loads the device by _guid and stores its LastId.
	/// </summary>
	private readonly IPercoRepository _context;
	private readonly Guid _guid;

	public EventApi(ILogger logger, ChannelWriter<DataContainer<object>> writer, ChannelReader<RawJson> reader, Guid guid, IPercoRepository device) :
		base(logger, writer, reader) {
		_context = device;
		_guid = guid;
	}

	public Task<IndicationID> GetIndication(CancellationToken token = default) {
		throw new NotSupportedException();
	}

	public IAsyncEnumerable<IndicationID> GetIndication(IEnumerable<IIndicationMask> readers, CancellationToken token) {
		throw new NotSupportedException();
	}

	public Task InitIndication(IEnumerable<IIndicationMask> readers, CancellationToken token = default) {
		throw new NotSupportedException();
	}

	private static GetEvents makeRequest(int position, int offset, int limit = 19) {
		return new GetEvents {
			Event = new EventReq {
				Limit = 19,
				StartId = position,
				StopId = offset,
				Done = 0
			}
		};
	}

	private static GetEvents makeRequest(int limit = 19) {
		return new GetEvents {
			Event = new EventReq {
				Limit = limit,
				Done = 0,
				StartId = null,
				StopId = null
			}
		};
	}

	/// <summary>
	/// Throws when the repository has no device for _guid. Ends only through cancellation, which
	/// Task.Delay raises as an exception.
	/// </summary>
	public async IAsyncEnumerable<PercoEvent> GetEvent([EnumeratorCancellation] CancellationToken token) {
		var device = await _context.GetDevice(_guid, token);
		if (device is null) {
			throw new Exception();
		}
		Logger.LogDebug(new EventId(108, "Perco S-30"), "Events stream is setup");
		while (!token.IsCancellationRequested) {
			var received = false;
			await foreach (var percoEvent in getEevents(device, token)) {
				received = true;
				yield return percoEvent;
			}
			if (!received) {
				await Task.Delay(500, token);
			}
		}
	}
	
	/// <summary>
	/// One pass from the stored LastId up to the device's done reply. It may change device.LastId
	/// and persist it.
	/// </summary>
	private async IAsyncEnumerable<PercoEvent> getEevents(PercoDevice device, [EnumeratorCancellation] CancellationToken token) {
		{ /* init */
			var a = makeRequest(1);
			var e1 = await PushMessage<GetEventResult>(a.Get, a, token);
			if (e1.Answer.Event == "ok") {
				// LastId only moves down here, for example from 500 to 120 when the probe reports
				// id 120.
				if (e1.Event.HasValue && e1.Event.Value.Id < device.LastId) {
					device.LastId = e1.Event.Value.Id;
					await _context.UpdateDevice(device, token);
				}
			}
		}
		using var source = CancellationTokenSource.CreateLinkedTokenSource(token);
		var lastId = device.LastId;
		// A LastId of 0 requests with no bounds. Otherwise, for example, 40 gives StartId 40 and
		// StopId 59.
		var getEvent = lastId == 0 ? makeRequest() : makeRequest(lastId, lastId + 19);
		// A default value has Id 0, so no save happens on done if no event passed the filter.
		EventV3 lastEvent = default;
		// The enumerator takes no token of its own. The subscription is stopped through
		// source.Token.
		await using var stream =
			Subscribe<GetEventResult>(getEvent.Get, getEvent, source.Token)
			   .GetAsyncEnumerator(default);
		while (await stream.MoveNextAsync()) {
			var item = stream.Current;
			var sss = item.Event;
			if (sss is null) {
				// A result without an event is skipped; the position stays.
				continue;
			}
			var evv = sss.Value;
			// Saves the highest id of this pass, so the next pass filters out what was already
			// yielded.
			if (item.Answer.Event == "done" && evv.Done) {
				if (lastId < lastEvent.Id) {
					device.LastId = lastEvent.Id;
					await _context.UpdateDevice(device, token);
				}
				await Unsubscribe(getEvent.Get, token);
				source.Cancel();
				continue;
			}
			// Skips events at or below the starting position, including the one at LastId itself.
			if (lastId >= evv.Id) {
				continue;
			}
			if (lastEvent.Id < evv.Id) {
				lastEvent = evv;
			}
			yield return makeRecordEvent(evv);
		}
	}

	private static PercoEvent makeRecordEvent(EventV3 e) {
		// Each event's id is its Number plus one.
		var id = e.Number + 1;
		var ident = e.Category switch {
			_ when e.Code is > 183 and < 194 => "DRALARIA_PERCO_EXEC",
			0 => "DRALARIA_PERCO_EXEC",
			1 => "DRALARIA_PERCO_EXEC",
			2 => "PERCOS20V2_ZONE",
			3 => "DRALARIA_PERCO_PAD",
			4 => "DRALARIA_PERCO_EXEC",
			_ => "DRALARIA_PERCO"
		};
		var text = makeHeadLine(e.Code);
		var state = e.Code;
		var date = DateTimeOffset.FromUnixTimeSeconds(e.Date).DateTime;
		var type = 3;
		// Only the exact string "true" counts as a violation.
		var @checked = new Violations {
			TimeViolation = e.TimeViolation == "true",
			PlaceViolation = e.PlaceViolation == "true"
		};
		Memory<ulong> cards = new[] {
			ulong.TryParse(e.Card, out var place) ? place : 0ul
		};
		var addr = e.Dir;
		var pid = e.Uid;
		Memory<string?> data = new[] { e.UidConfirm1, e.UidConfirm2 };
		return new PercoEvent(id, ident, text, state, date, type, @checked, cards, addr, pid, data);
	}

	/// <summary>
	/// Codes 1 to 15 except 11 are denials. Code 11, like 20, maps to ACCESS_IN, and unlisted codes
	/// map to SYS_INFO.
	/// </summary>
	private static string makeHeadLine(int code) => code switch {
		> 0 and < 16 and not 11 => "ACCESS_DENIED",
		16                                => "ALARM",
		96 or 97 or 98                    => "ACCESS_EXT",
		20 or 11                          => "ACCESS_IN",
		160 or 162                        => "ACTIVATE",
		161 or 163                        => "NORMALIZE",
		198                               => "ALARM",
		_                                 => "SYS_INFO"
	};

	protected override void Dispose(bool dispose) {
		base.Dispose(dispose);
	}
}
