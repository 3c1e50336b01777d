/*
 * Decodes an event record. It has a fixed 24-byte header of index, timestamp, destination and
 * source SNIDs, event code and status or user. Free-form custom data follows, which may carry a
 * known custom event code.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace RunModule
{
	class RubiconEvent
	{
		internal uint EventIndex { get; private set; }
		internal DateTime EventDateTime { get; private set; }
		internal SNID Destination { get; private set; }
		internal SNID Source { get; private set; }
		internal ushort EventCode { get; private set; }
		internal ushort StatusOrUser { get; private set; }
		internal List<byte> CustomData { get; private set; }
		internal Protocol.EventCodes? CustomEventCode { get; private set; }

		private RubiconEvent()
		{ }

		public override string ToString()
		{
			string codeString = string.Empty;
			if (CustomEventCode.HasValue)
				codeString = String.Format("{0} ({1:X4})", CustomEventCode.Value, (ushort)CustomEventCode.Value);
			return String.Format("C {0:X4}, {1} -> {2}, {3}. User: {4:X4}. {5}", EventCode, Source, Destination,
				String.Join(" ", CustomData.Select(b => b.ToString("X2"))), StatusOrUser, codeString);
		}

		internal static bool TryParse(List<byte> source, out RubiconEvent result)
		{
			result = null;

			// Shorter input cannot hold the header; exactly 24 bytes gives an empty CustomData.
			if (source == null || source.Count < 24)
				return false;

			var r = source.ToArray();

			result = new RubiconEvent
			{
				EventIndex = BitConverter.ToUInt32(r, 0),
				EventDateTime = Utils.RUBICON_START_TIME.AddSeconds(BitConverter.ToUInt32(r, 4)),
				Destination = SNID.Create(BitConverter.ToUInt32(r, 8), BitConverter.ToUInt16(r, 12)),
				Source = SNID.Create(BitConverter.ToUInt32(r, 14), BitConverter.ToUInt16(r, 18)),
				EventCode = BitConverter.ToUInt16(r, 20),
				StatusOrUser = BitConverter.ToUInt16(r, 22),
				CustomData = source.GetRange(24, source.Count - 24),
				CustomEventCode = null
			};

			// An event code of 0 with exactly two custom bytes carries a custom code, which is
			// kept only if Protocol.EventCodes defines it.
			if (result.EventCode == 0 && result.CustomData.Count == 2)
			{
				var customEventCode = BitConverter.ToUInt16(result.CustomData.ToArray(), 0);
				if (Enum.IsDefined(typeof(Protocol.EventCodes), customEventCode))
					result.CustomEventCode = (Protocol.EventCodes)customEventCode;
			}

			// If SNID.Create returns null for either party the parse fails, but result still holds
			// the partly built event.
			if (result.Source == null)
			{
				Trace.WriteLine(String.Format("Unable to parse event. Source unknown. {0:X4} | {1:X2}", BitConverter.ToUInt32(r, 14), BitConverter.ToUInt16(r, 18)));
				return false;
			}
			if (result.Destination == null)
			{
				Trace.WriteLine(String.Format("Unable to parse event. Destination unknown. {0:X4} | {1:X2}", BitConverter.ToUInt32(r, 8), BitConverter.ToUInt16(r, 12)));
				return false;
			}
			
			return true;
		}
	}
}
