/*
 * Turns one decoded StrelecEvent into a list of messages, each paired with the tree node it
 * belongs to. Convert reads the event's addressing scheme and looks up the partition or output
 * group, the detectors and the user in the segment's tree. It then emits one message per matched
 * partition and one per matched device. When a lookup finds nothing, the message goes to the
 * segment itself, with a text label built from the raw address so the event still produces a
 * message. The helpers keep no state of their own, and the two sets only decide how the partition
 * address is read.
 */
using DRAREREX.Misc;
using RunModule.talnemex_run.Devices;
using RunModule.talnemex_run.Event;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RunModule.talnemex_run.Manager
{
	internal static class StrelecEventToMsg
	{
		/// <summary>
		/// Event types in this set read the partition address as an output group number.
		/// </summary>
		private static readonly HashSet<string> _eventsGroupOutputs = new HashSet<string> { "74", "74r", "78", "78r" };
		/// <summary>
		/// Event types in this set carry an access zone number, which is only labelled and never
		/// looked up in the tree.
		/// </summary>
		private static readonly HashSet<string> _eventsZones = new HashSet<string> { "117" };
		public static List<Tuple<Msg, StrelecTreeBase>> Convert(StrelecEvent e, StrelecSegment segment)
		{
			var result = new List<Tuple<Msg, StrelecTreeBase>>();
			// Null input gives an empty list rather than an exception.
			if (e == null || segment == null) return result;

			List<StrelecTreeBase> partitions = new List<StrelecTreeBase>();
			string partitionName = string.Empty;

			List<StrelecTreeBase> devices = new List<StrelecTreeBase>();
			string deviceName = string.Empty;

			string userName = string.Empty;
			switch (e.EventData.Scheme)
			{
				// The tree's partition address is one higher than the event's, so an event value
				// of 0 looks up address 1 and is labelled with 1.
				case StrelecEventData.Schemes.Scheme1:
					//Раздел
					partitions = getPartitions(e.Type, (short)(e.EventData.AsScheme1.AddressPartition + 1), segment, out partitionName);

					//Устройство(а)
					devices = getDetectors(e.EventData.AsScheme1.AddressDevice, e.EventData.AsScheme1.AddressDetector, segment, out deviceName);
					break;

				case StrelecEventData.Schemes.Scheme2:
					//Раздел
					partitions = getPartitions(e.Type, (short)(e.EventData.AsScheme2.AddressPartition + 1), segment, out partitionName);

					//Устройства нет
					devices = new List<StrelecTreeBase>();

					//Пользователь
					userName = getUserData(e.EventData.AsScheme2.User, e.EventData.AsScheme2.IsLocalUser, segment);
					break;

				case StrelecEventData.Schemes.Scheme3:
					//Раздел
					partitions = getPartitions(e.Type, (short)(e.EventData.AsScheme3.AddressPartition + 1), segment, out partitionName);

					//Устройство(а)
					devices = getDetectors(e.EventData.AsScheme3.AddressDevice, e.EventData.AsScheme3.AddressDetector, segment, out deviceName);

					//Пользователь
					userName = getUserData(e.EventData.AsScheme3.User, e.EventData.AsScheme3.IsLocalUser, segment);
					break;

				// Events with any other scheme carry no addresses, so a single message with only
				// the date and time goes to the segment.
				default:
					result.Add(new Tuple<Msg, StrelecTreeBase>(createMsg(segment, e.Type, e.Time), segment));
					return result;
			}

			// With no matching partition the segment receives one message whose parameter joins
			// the partition label and the user label, for example "Раздел: 3" followed by the user
			// when there is one.
			if (partitions.Count == 0)
			{
				result.Add(new Tuple<Msg, StrelecTreeBase>(createMsg(segment, e.Type, e.Time, partitionName, userName), segment));
			}
			else
			{
				foreach (var p in partitions)
				{
					result.Add(new Tuple<Msg, StrelecTreeBase>(createMsg(p, e.Type, e.Time, userName), p));
				}
			}

			// A scheme 1 or 3 event whose device is not in the tree goes to the segment with the
			// device's label. Scheme2 never has devices, so it adds no device message at all.
			if (devices.Count == 0 && (e.EventData.Scheme == StrelecEventData.Schemes.Scheme1 || e.EventData.Scheme == StrelecEventData.Schemes.Scheme3))
			{
				result.Add(new Tuple<Msg, StrelecTreeBase>(createMsg(segment, e.Type, e.Time, deviceName, userName), segment));
			}
			else
			{
				// Device messages carry the user first, then each matched partition's name.
				// createMsg drops empty entries, so with no user and partitions named A and B the
				// parameter reads "A; B".
				string[] param0 = new string[1 + partitions.Count];
				param0[0] = userName;
				for (int i = 0; i < partitions.Count; i++)
				{
					param0[1 + i] = partitions[i].DrarerexParams.GetParam("name");
				}

				foreach (var d in devices)
				{
					result.Add(new Tuple<Msg, StrelecTreeBase>(createMsg(d, e.Type, e.Time, param0), d));
				}
			}

			return result;
		}

		//получить группы
		private static List<StrelecTreeBase> getPartitions(string eventName, short address, StrelecSegment segment, out string name)
		{
			var partitions = new List<StrelecTreeBase>();
			
			// Zone events return an empty list, so the message goes to the segment with the zone
			// label.
			if (_eventsGroupOutputs.Contains(eventName))
			{
				partitions.AddRange(segment.FindAllChildren<StrelecGroupOutputs>(x => x.Address == address, false));
				name = $"Группа выходов: {address}";
			}
			else if (_eventsZones.Contains(eventName))
			{
				name = $"Зона доступа: {address}";
			}
			else
			{
				partitions.AddRange(segment.FindAllChildren<StrelecPartition>(x => x.Address == address, false));
				name = $"Раздел: {address}";
			}

			return partitions;
		}

		//Получить устройства
		private static List<StrelecTreeBase> getDevices(byte address, StrelecSegment segment, out string name)
		{
			List<StrelecTreeBase> res = new List<StrelecTreeBase>();
			res.AddRange(segment.FindAllChildren<StrelecDevice>(x => x.Address == address, true));
			name = $"Устройство: {address}";
			return res;
		}

		//Получить детекторы
		private static List<StrelecTreeBase> getDetectors(byte deviceAddress, StrelecEventAbstractAddress address, StrelecSegment segment, out string name)
		{
			List<StrelecTreeBase> res = new List<StrelecTreeBase>();
			// Each address kind builds its own label, which is used only when the lookup comes
			// back empty. An unknown kind returns no detectors and an empty label, and createMsg
			// then drops that label.
			switch (address.AddressType)
			{
				case StrelecEventAbstractAddress.AddressTypes.Physical:
					res.AddRange(getDetectorsOnPhysicalAddress(deviceAddress, address.AsPhysicalAddress.PPAddress, address.AsPhysicalAddress.DetectorAddress, address.AsPhysicalAddress.LineAddress, segment));
					name = $"Устройство с физическим адресом: {address.AsPhysicalAddress.PPAddress}.{address.AsPhysicalAddress.DetectorAddress}";
					break;

				case StrelecEventAbstractAddress.AddressTypes.PhysicalPro:
					res.AddRange(getDetectorsOnPhysicalAddressPro(deviceAddress, address.AsPhysicalAddressPro.DetectorAddress, segment));
					name = $"Устройство с физическим адресом(PRO): {address.AsPhysicalAddressPro.DetectorAddress}";
					break;

				case StrelecEventAbstractAddress.AddressTypes.Logical:
					res.AddRange(segment.FindAllChildren<StrelecObjectWithLAddress>(x => x.LAddress == address.AsLogicalAddress.Address, true));
					name = $"Устройство с логическим адресом: {address.AsLogicalAddress.Address}";
					break;

				default:
					name = string.Empty;
					break;
			}

			return res;
		}

		//Устройства с физическим адресом
		private static List<StrelecTreeBase> getDetectorsOnPhysicalAddress(byte deviceAddress, byte ppAddress, byte detectorAddress, byte line, StrelecSegment segment)
		{
			line = (byte)(line - 1);
			List<StrelecTreeBase> result = new List<StrelecTreeBase>();
			segment.FindAllChildren<StrelecDevice>(x => x.Address == deviceAddress, false).ForEach(device =>
			{
				device.FindAllChildren<StrelecObject>(x => x.Address == ppAddress, false).ForEach(pp =>
				{
					// A detector address of 0 stands for the whole object at ppAddress, so the
					// object itself is returned instead of its radio devices.
					if (detectorAddress == 0)
					{
						result.Add(pp);
					}
					else
					{
						pp.FindAllChildren<StrelecRadioDevice>(x => x.Address == detectorAddress, false).ForEach(d =>
						{
							// IO radio devices are resolved further, down to the children whose
							// Address matches the line. Any other radio device is returned as a
							// whole.
							if (d is StrelecIORadioDevice)
							{
								result.AddRange(d.FindAllChildren<StrelecObjectWithLAddress>(x => x.Address == line, true));
							}
							else
							{
								result.Add(d);
							}
						});
					}
				});
			});

			return result;
		}

		//Устройства pro с физическим адресом
		private static List<StrelecTreeBase> getDetectorsOnPhysicalAddressPro(byte deviceAddress, short detectorAddress, StrelecSegment segment)
		{
			List<StrelecTreeBase> result = new List<StrelecTreeBase>();
			// Pro addresses skip the intermediate level: the detector number is matched directly
			// against the objects under the device.
			segment.FindAllChildren<StrelecDevice>(x => x.Address == deviceAddress, false).ForEach(device =>
			{
				result.AddRange(device.FindAllChildren<StrelecObject>(x => x.Address == detectorAddress, false));
			});

			return result;
		}

		//Пользователь
		private static string getUserData(short id, bool isLocalUser, StrelecSegment segment)
		{
			// Local users are searched for in this segment and other users in the parent system.
			// When no user matches, the label holds only the raw id.
			if (isLocalUser)
			{
				var localUser = segment.FindFirstChild<StrelecUser>(x => x.Id == id, false);
				return localUser != null ? $"({localUser.Id})\"{localUser.Name}\"" : $"Локальный пользователь: {id}";
			}
			else
			{
				var remoteUser = segment.GetParent<StrelecSystem>().FindFirstChild<StrelecUser>(x => x.Id == id, false);
				return remoteUser != null ? $"({remoteUser.Id})\"{remoteUser.Name}\"" : $"Пользователь: {id}";
			}
		}

		//Создание сообщения
		private static Msg createMsg(StrelecTreeBase obj, string action, DateTime time, params string[] param0)
		{
			var msg = new Msg(obj.CoreType, obj.CoreId, $"EVENT_{action}");
			msg.SetParamAsDateTime(time, "date", "time");

			// Empty parameters are dropped before the rest are joined with "; ". If parameters
			// were passed but all were empty, the parameter is still set, to an empty string. If
			// none were passed, it is left out entirely.
			var values = param0.Where(x => !string.IsNullOrEmpty(x)).ToArray();
			if (param0.Length > 0)
				msg.SetParam("param0", string.Join("; ", values));

			return msg;
		}
	}
}
