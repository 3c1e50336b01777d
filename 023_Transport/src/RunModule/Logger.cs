/*
 * Follows a device event log. Status packets carry the newest record index, and when that index
 * grows the logger fetches records one by one past the last index it has read. Each fetched record
 * is parsed into an event and handed to the matching sub-unit under the same channel. A background
 * keeper re-sends the current request every two seconds until the next request is made or reading
 * stops.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DRAREREX.Misc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Transport;
using Transport.Parse;

namespace RunModule
{
	internal class Logger : SubUnitObject
	{
		/// <summary>
		/// Cookie attached to every record request, both first sends and repeats.
		/// </summary>
		protected const byte EVENTS_COOCKIE = 238;

		ProtoMessage? _recordMessage;
		bool _readingInProgress;
		/// <summary>
		/// Newest index reported by status; null until the first status after init.
		/// </summary>
		int? _latestLoggerRecordIndex;
		/// <summary>
		/// Index of the last accepted record; every request asks for this value plus one.
		/// </summary>
		int? _lastRequestedIndex;

		Task _recKeeperTask;
		CancellationTokenSource? _recordsRequestCts;

		void trace(string info) => Log.LogDebug((int)CookieRange.RBCR, "rbcr. Logger {0}: {1}.", CoreId, info);

		internal Logger(Msg message): base(message, (byte)RunModule.UnitType.Logger, (byte)RunModule.UnitType.Log)
		{
			_recKeeperTask = Task.CompletedTask;
		}

		/// <summary>
		/// Loops until its token is cancelled; a cancellation during the delay ends the task with
		/// an exception that stays inside the stored task.
		/// </summary>
		private async Task recordsKeeper(CancellationToken token)
		{
			while(!token.IsCancellationRequested)
			{
				await Task.Delay(2000, token);
				push(new LoggerRecord(_lastRequestedIndex!.Value + 1), EVENTS_COOCKIE);
				trace($"Index {_lastRequestedIndex!.Value + 1:D8}(+1) requested as repeated ({_latestLoggerRecordIndex!.Value:D8}).");
			}
		}

		/// <summary>
		/// Matches by box, then module, then the whole address chain; an event with no matching
		/// sub-unit is only traced.
		/// </summary>
		private void processExternalEvent(LoggerRecord lr, EventR ev, DateTime dateTime)
		{
			SubUnitObject? unitObject = GetParent<Channel>().FindFirstChild<SubUnitObject>(u => u.Address.Box == ev.Address.Box
																   && u.Address.Module == ev.Address.Module
																   && u.Address.SequenceEqual(ev.Address));
			if(unitObject != null)
			{
				unitObject.ProcessEvent(lr, ev, dateTime);
				return;
			}
			trace($"Missed owner for event: {ev.Address}");
		}

		protected override void onInit(DRAREREX.Misc.Msg message)
		{
			base.onInit(message);
			// Clearing both indexes makes the next status packet set a fresh baseline instead of
			// reading the backlog.
			_recordMessage = schemaObject.messages.First(m => m.name == "records");
			_recordsRequestCts?.Cancel();
			_readingInProgress = false;
			_latestLoggerRecordIndex = null;
			_lastRequestedIndex = null;
		}

		/// <summary>
		/// Cancels the previous keeper before sending, so an old repeat loop does not keep asking
		/// for a stale index.
		/// </summary>
		private void requestRecord()
		{
			_recordsRequestCts?.Cancel();
			push(new LoggerRecord(_lastRequestedIndex!.Value + 1), EVENTS_COOCKIE);
			_recordsRequestCts = new CancellationTokenSource();
			_recKeeperTask = recordsKeeper(_recordsRequestCts.Token);
		}

		internal override void ProcessPacket(PacketR packet)
		{
			trace($"Subscription (cookie {packet.HeaderTo.Cookie:X2}) event of {CoreType}[{CoreId}] : {packet}");

			if(packet.MessageNumber == statusMessage!.number)
			{
				LoggerStatus? status = packet.GetProtoStruct<LoggerStatus>();
				if(status == null)
					return;
				// The first status only records the baseline, so records up to that index are
				// never fetched. E.g. LastIndex 10 sets both indexes to 10, and a later status
				// with 13 starts a request for 11.
				if(!_latestLoggerRecordIndex.HasValue)
				{
					_latestLoggerRecordIndex = status.LastIndex;
					_lastRequestedIndex = status.LastIndex;
					trace($"Index inited to {status.LastIndex:D8}");
				}
				else if(_latestLoggerRecordIndex.Value < status.LastIndex)
				{
					_latestLoggerRecordIndex = status.LastIndex;
					// If reading is already running, only the target is raised and the ongoing
					// chain continues until it reaches the new target.
					if(!_readingInProgress)
					{
						_readingInProgress = true;
						requestRecord();
						trace($"Index {_lastRequestedIndex!.Value:D8}(+1) requested as not latest ({_latestLoggerRecordIndex.Value:D8}).");
					}
					else
					{
						trace($"Index updated to {status.LastIndex:D8} during reading.");
					}
				}
				else
				{
					trace($"Index {status.LastIndex:D8} is the latest known...");
				}
			}
			else if(packet.MessageNumber == _recordMessage!.number)
			{
				LoggerRecord? lr = packet.GetProtoStruct<LoggerRecord>();
				if(lr == null)
				{
					trace("Bad record detected");
					return;
				}
				// Replies at or below the last accepted index come from repeated requests and are
				// dropped.
				if(_lastRequestedIndex!.Value >= lr.Index)
				{
					trace($"Index {lr.Index} received as is old (duplicated)! Requested {lr.IndexRequest:D8}. lri {_lastRequestedIndex:D8}, llri {_latestLoggerRecordIndex:D8}");
					return;
				}
				// An unparsable record still advances the index, so a bad record does not stall
				// reading.
				if(!EventR.TryParse(lr.RecordData, out EventR? ev))
				{
					trace((lr.RecordData.Count <= 1 ? "Empty" : "Bad") + " event in record detected");
				}
				_lastRequestedIndex = lr.Index;
				trace($"Index {lr.Index} received. Requested {lr.IndexRequest:D8}. lri {_lastRequestedIndex:D8}, llri {_latestLoggerRecordIndex:D8}");

				if(ev != null)
				{
					processExternalEvent(lr, ev, lr.EventTime);
				}
				// Reading continues until it catches up: with last 11 and latest 13, index 12 is
				// requested. After 13 arrives, the keeper is cancelled and reading stops.
				if(_lastRequestedIndex!.Value < _latestLoggerRecordIndex!.Value)
				{
					requestRecord();
					trace($"Next index {_lastRequestedIndex!.Value + 1:D8}(+1) requested.");
				}
				else
				{
					_recordsRequestCts?.Cancel();
					trace($"Stop reading");
					_readingInProgress = false;
				}
			}
		}
	}
}
