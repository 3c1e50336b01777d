/*
 * Acts as the root of a tree of Orion objects: ports hold pults, pults hold devices, and devices
 * hold child elements, while partitions, groups and access points are found anywhere below. Driver
 * events arrive in onCoreEventReceived and are routed by method name to handlers. Each handler
 * locates its target object by type, id, index or address, then sends a message, updates states or
 * hands the data to that object. Outgoing requests are queued on Transport as delegates that
 * receive a writer. The "module_alg" parameter decides how partitions and groups are looked up and
 * whether configuration commands run at all.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.sdk_orion.sdk_orion_run;
using dralaria.brivirio.module.services;
using dralaria.lib.driver.extension;
using dralaria.primitives.consts;
using DRAREREX.Misc;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using SharpUtils;

namespace RunModule
{

	/// <summary>
	/// реализует доступ к API драйвера, обрабатывает cобытия от драйвера
	/// </summary>
	internal class OrionRoot : OrionTreeBase, IDisposable
	{
		#region Свойства и конструкторы

		/// <summary>
		/// Starts false, and only this class can change it.
		/// </summary>
		internal bool InitsReceived
		{
			get;
			private set;
		} = false;

		/// <summary>
		/// Created in the constructor; every "ADCResult" event from the core is passed to it.
		/// </summary>
		internal ADCHelper ADCHelper
		{
			get;
			private set;
		}

		/// <summary>
		/// The last transport error that Echo sent as a message, so a repeat of the same error is
		/// not sent again.
		/// </summary>
		private Exception _lastException = null;
		public OrionRoot(string id, CreateChildDelegate creator, IStringLocalizer localizer, ILogger logger) : base(id, creator, localizer, logger)
		{
			ADCHelper = new ADCHelper();
		}

		/// <summary>
		/// The root has no Orion id, so any caller that reads this on the root gets an exception.
		/// </summary>
		internal override int OrionID => throw new InvalidOperationException("Root object have not Orion ID!");

		/// <summary>
		/// Assigned from outside. AddCoreReactAsync does nothing while it is null.
		/// </summary>
		internal Transport Transport
		{
			get;
			set;
		}

		internal Guid DeviceId
		{
			get;
			set;
		}

		/// <summary>
		/// Read from the "module_alg" parameter with Collaboration (1) as the default argument. The
		/// stored int is cast directly to the enum.
		/// </summary>
		internal ModuleAlgorithms Algorithm => (ModuleAlgorithms)DrarerexParams.Get("module_alg", (int)ModuleAlgorithms.Collaboration);

		/// <summary>
		/// True only when "acs_dynamic" equals 1, and 1 is also the default argument.
		/// </summary>
		internal bool IsAcsDynamic => DrarerexParams.Get("acs_dynamic", 1) == 1;

		public override UnitType Type => UnitType.Root;

		#endregion
		#region Методы

		/// <summary>
		/// Добавляет задачу на обмен с ядром 
		/// </summary>
		/// <param name="react">Задача, которую надо выполнить при запуске сетевого потока</param>
		internal void AddCoreReactAsync(Func<Transport.WriteDelegate, Task<bool>> react)
		{
			// The null-conditional call means a task queued before a transport is assigned is
			// dropped without notice.
			this.Transport?.AddReact(react);
		}

		internal bool TryFindAcsDeviceByAddress(RPCStruct addressStruct, out OrionTreeBase obj)
		{
			obj = null;

			// Reads the port, pult and device numbers from the named members. The empty name is
			// passed for the element field. If the address cannot be parsed, no lookup is
			// attempted.
			if (!OrionAddress.TryParse(addressStruct, "COMPORT", "PKUADDRESS", "DEVICEADDRESS", string.Empty, out var address))
			{
				return false;
			}

			return tryFindObjectByAddress((int)OrionObjectTypes.Device, address, out obj);
		}

		/// <summary>
		/// Walks the tree one level at a time: Port, then Pult, then DeviceBase, then DeviceChild,
		/// matching Address at each level with non-recursive searches. A missing level returns
		/// false. For example, port 1, pult 2, device 0 returns the pult itself, whatever orionType
		/// is.
		/// </summary>
		private bool tryFindObjectByAddress(int orionType, OrionAddress address, out OrionTreeBase obj)
		{
			obj = null;
			var port = FindFirstChild<Port>(p => p.Address == address.Port, false);

			if (port == null)
			{
				return false;
			}

			var pult = port.FindFirstChild<Pult>(p => p.Address == address.Pult, false);

			if (pult == null)
			{
				return false;
			}

			if (address.Device == 0)
			{
				obj = pult;
				return true;
			}

			var device = pult.FindFirstChild<DeviceBase>(d => d.Address == address.Device, false);

			if (device == null)
			{
				return false;
			}

			// Any type other than Device is treated as a child element. Its int value is compared
			// against the child's OrionType and the element part of the address.
			if ((OrionObjectTypes)orionType == OrionObjectTypes.Device)
			{
				obj = device;
				return true;
			}

			obj = device.FindFirstChild<DeviceChild>(c => c.OrionType == (DeviceListParser.ChildType)orionType && c.Address == address.Element, false);

			return obj != null;
		}

		/// <summary>
		/// Picks the lookup rule by object type. Partitions and groups are matched by OrionID
		/// anywhere in the tree, except in Collaboration mode, where they are matched by Address
		/// against the INDEX value. If INDEX is absent in that mode, nothing is found. Inputs,
		/// devices, readers and relays go through the address walk. An unknown type sends a system
		/// message and returns false.
		/// </summary>
		private bool tryFindObjectByAddress(int orionType, int orionId, RPCInt index, RPCStruct addressStruct, out OrionTreeBase obj)
		{
			obj = null;

			switch ((OrionObjectTypes)orionType)
			{
				case OrionObjectTypes.Partition:
					{
						// Если есть id области, и нашли область с такой id, то все норм и возвращаемся
						if (Algorithm != ModuleAlgorithms.Collaboration)
						{
							obj = FindFirstChild<Partition>(p => p.OrionID == orionId, true);
						}
						// в противном случае надо пробовать brute-force у бабушки по индексу
						else if (index != null)
						{
							obj = FindFirstChild<Partition>(p => p.Address == index.Value, true);
						}

						return obj != null;
					}

				case OrionObjectTypes.Group:
					{
						// Если есть id группы, и нашли группу с такой id, то все норм и возвращаемся
						if (Algorithm != ModuleAlgorithms.Collaboration)
						{
							obj = FindFirstChild<Group>(g => g.OrionID == orionId, true);
						}
						// в противном случае надо пробовать brute-force у бабушки по индексу
						else if (index != null)
						{
							obj = FindFirstChild<Group>(g => g.Address == index.Value, true);
						}

						return obj != null;
					}

				case OrionObjectTypes.Input:
				case OrionObjectTypes.Device:
				case OrionObjectTypes.Reader:
				case OrionObjectTypes.Relay:
					{
						if (!OrionAddress.TryParse(addressStruct, out var address))
						{
							_logger.LogTrace(Notices.Driver.LogId, "Can not parse address struct");
							return false;
						}

						var res = tryFindObjectByAddress(orionType, address, out obj);

						if (res)
						{
							_logger.LogTrace(Notices.Driver.LogId, "Obj found. Type: {0}, Id: {1}", obj.CoreType, obj.CoreId);
						}
						else
						{
							_logger.LogTrace(Notices.Driver.LogId, "Obj with type {0} not found", orionType);
						}

						return res;
					}

				case OrionObjectTypes.AccessPoint:
					{
						// The lowest bit of the id is cleared before comparing. Ids 6 and 7
						// therefore both resolve to the ACS whose OrionID is 6.
						obj = FindFirstChild<ACS>(d => d.OrionID == (orionId & ~(0x01)), true);
						return obj != null;
					}

				default:
					SendSysMessage($"Неизвестный тип объекта {orionType}");
					return false;
			}
		}

		/// <summary>
		/// If the error is judged the same as the last one sent, nothing happens. A null exception
		/// is only logged: it sends nothing and leaves _lastException as it was, so a later repeat
		/// of the old error is still suppressed.
		/// </summary>
		internal void Echo(string info, Exception exception)
		{
			if (_lastException.IsSameException(exception))
			{
				return;
			}

			var echo = new Msg(CoreType, CoreId, "TRANSPORT_EVENT");
			echo.SetParam("param0", info);

			if (exception == null)
			{
				_logger.LogTrace(Notices.Driver.LogId, "Transport message: {0}", echo);
				return;
			}

			// Only real errors reach the message. The TRANSPORT_EVENT message carries the info
			// text in param0.
			_logger.LogTrace(Notices.Driver.LogId, exception, "Transport has error: {0}", exception.Message);

			this.SendMessage(echo);
			_lastException = exception;
		}

		protected override void AddReact(OrionPacket packet, string action, ReactOperatorData operatorData, bool notifyOnSuccess = true)
		{
			// Wraps the base operateAsync call in a task so the packet is written when the
			// transport runs its queued reacts.
			AddCoreReactAsync(writer => operateAsync(writer, packet, action, operatorData, notifyOnSuccess));
		}

		public override void Release()
		{
			Dispose();
		}

		/// <summary>
		/// Handles the "UnwantedKeysResult" answer. For each DEVICELIST entry it resolves the
		/// device by address and collects (INDEX, KEYCODE) pairs from KEYLIST. Entries whose device
		/// is not found, or that have no KEYLIST, are skipped. It then queues one
		/// DELETENOTWANTEDKEYS request for all the collected keys.
		/// </summary>
		private void processUnwantedKeys(RPCStruct dataStruct)
		{
			var devListWithKeys = new Dictionary<DeviceBase, List<Tuple<int, string>>>();
			var devListArray = dataStruct.Navigate<RPCArray>("DEVICELIST");

			if (devListArray == null)
			{
				SendSysMessage("Ошибка структуры пакета неиспользуемых ключей");
				return;
			}

			// The foreach casts each element to RPCStruct, so an element of another type throws
			// InvalidCastException.
			foreach (RPCStruct devStruct in devListArray.Values)
			{
				if (OrionAddress.TryParse(devStruct, "COMPORT", "PKUADDRESS", "DEVICEADDRESS", string.Empty, out var orionAddress) &&
					tryFindObjectByAddress((int)OrionObjectTypes.Device, orionAddress, out var device))
				{
					var keylist = devStruct.Navigate<RPCArray>("KEYLIST");

					if (keylist != null)
					{
						// Dictionary.Add throws if two entries resolve to the same device.
						devListWithKeys.Add(device as DeviceBase, keylist.Values.Select(k => new Tuple<int, string>(
								(k as RPCStruct).Navigate<RPCInt>("INDEX").Value,
								(k as RPCStruct).Navigate<RPCString>("KEYCODE").Value))
							.ToList());
					}
				}
			}

			if (devListWithKeys.Count == 0)
			{
				SendSysMessage("В приборах нет неиспользуемых ключей.");
				return;
			}

			var devKeysArray = new RPCArray();

			foreach (var dev in devListWithKeys)
			{
				var rpcStruct = dev.Key.GetAddressStruct(true);
				// Only the key indexes are sent back for deletion. The key codes are kept in the
				// dictionary but not put in the request.
				rpcStruct.Members.Add(new RPCMember("KEYLIST", new RPCArray(dev.Value.Select(v => new RPCStruct(new RPCMember("INDEX", new RPCInt(v.Item1)))))));

				devKeysArray.Values.Add(rpcStruct);
			}

			// The request asks for its answer under "DeleteUKeysResult", which onCoreEventReceived
			// handles. The echo text holds the total key count, e.g. 3 keys on one device and 2 on
			// another gives 5.
			Transport.AddReact(writer => processUnwantedKeysAsync(writer, new OrionPacket("DELETENOTWANTEDKEYS", new RPCValue[]
			{
				new RPCStruct(
					new RPCMember("MethodNameForAnswer", new RPCString("DeleteUKeysResult")),
					new RPCMember("DEVICELIST", devKeysArray))
			}), $"Удаление неиспользуемых ключей ({devListWithKeys.Sum(x => x.Value.Count)}) в приборах"));
		}

		/// <summary>
		/// Writes the delete packet and passes the writer's result to checkAnswerAndNotify, whose
		/// bool becomes the react's result.
		/// </summary>
		private async Task<bool> processUnwantedKeysAsync(Transport.WriteDelegate writer, OrionPacket deleteKeysPacket, string echo)
		{
			var result = await writer(deleteKeysPacket);

			return checkAnswerAndNotify(result, echo);
		}

		/// <summary>
		/// In Collaboration mode every configuration command is refused with a system message
		/// before any packet is built.
		/// </summary>
		private void doConfigurationReact(Msg message)
		{
			if (this.Algorithm == ModuleAlgorithms.Collaboration)
			{
				SendSysMessage("Конфигурация пропущена. Совместная работа с АРМ Орион.");
				return;
			}

			// Built once from the incoming message and passed to each queued react.
			var operatorData = new ReactOperatorData(message);

			switch (message.Action)
			{
				case "CLEAR_TABLES":
					{
						AddReact(RefreshTablesHelper.GetClearAllTablesPacket(), "Очистка таблиц ядра", operatorData);
						break;
					}

				case "SYNC_KEYS":
					{
						AddReact(RefreshTablesHelper.GetSyncKeysPacket(), "запрос синхронизации ключей", operatorData);
						break;
					}

				case "DELETE_UNWANTED":
					{
						// The core answers this request with "UnwantedKeysResult", which leads to
						// processUnwantedKeys and then the delete request.
						AddReact(new OrionPacket("GETDEVICELISTWITHNOTWANTEDKEYS", true, new RPCValue[]
						{
							new RPCStruct(new RPCMember("MethodNameForAnswer", new RPCString("UnwantedKeysResult"))),
						}), "Запрос списка неиспользуемых ключей", operatorData);
						break;
					}

				case "FORCED_CHECK_TREE":
					{
						_logger.LogTrace(Notices.Driver.LogId, "beginSyncObjectsTree because forced check tree");
						break;
					}
			}

		}

		/// <summary>
		/// Converts each user that has exactly one card with Facility "0" and a 16-digit hex code.
		/// BitConverter follows machine byte order, so on a little-endian host the card number is
		/// bits 8–23 and the facility is bits 24–39. For example, code "0000000012345678" gives
		/// card 0x3456 and facility 0x12. All update messages are built first and sent afterwards,
		/// followed by a summary with their count.
		/// </summary>
		private void touchToWiegand()
		{
			List<Msg> msgs = new List<Msg>();

			foreach (var user in SprParser.Get().IntellectUsers.Values)
			{
				if (user.Cards.Count == 1)
				{
					Card card = user.Cards.First();

					if (card.Facility == "0" && card.Code.Length == 16 && ulong.TryParse(card.Code, NumberStyles.HexNumber, null, out var code))
					{
						byte[] bytes = BitConverter.GetBytes(code);
						msgs.Add(CoreMessageHelper.GetUpdateObjectMessage("PERSON",
							user.Id,
							new Dictionary<string, object>
							{
									{ "facility_code", BitConverter.ToUInt16(bytes, 3) },
									{ "card", BitConverter.ToUInt16(bytes, 1)},
							}));

					}
				}
			}

			msgs.ForEach(m => { SendMessage(m); });
			SendSysMessage($"TouchMemory to Wiegand finished. Affected {msgs.Count}.");
		}

		/// <summary>
		/// Actions not listed here are passed on to SprParser.OnDynamic.
		/// </summary>
		protected override void onMessage(Msg message)
		{
			_logger.LogTrace(Notices.Driver.LogId, "{0} unit catched message: {1}", Uid, message);

			switch (message.Action)
			{
				case "TOUCH_TO_WIEGAND":
					{
						touchToWiegand();
						break;
					}

				case "TREE_SYNC_OK":
				case "CLEAR_TABLES":
				case "FILL_TABLES":
				case "SYNC_KEYS":
				case "DELETE_UNWANTED":
				case "FORCED_CHECK_TREE":
					{
						doConfigurationReact(message);
						break;
					}

				default:
					{
						SprParser.Get().OnDynamic(message);
						break;
					}
			}
		}

		/// <summary>
		/// Processing stops without a message if the struct is missing, the reader address cannot
		/// be parsed, or no reader exists at that address.
		/// </summary>
		private void onInitiative(RPCStruct eventStruct)
		{
			if (eventStruct == null || !OrionAddress.TryParse(eventStruct.Navigate<RPCStruct>("READERS", "ADDRESS"),
				out var orionAddress) || !tryFindObjectByAddress((int)OrionObjectTypes.Reader, orionAddress, out var orionReader))
			{
				return;
			}

			var wiegandDataStruct = eventStruct.Navigate<RPCArray>("READERS", "RSCOMMINITIATIVE", "TYPEINITIATIVE", "QUERY", 2, "DATA", "VALUES");

			if (wiegandDataStruct == null)
			{
				return;
			}

			// Only an array of exactly 8 values is decoded; any other length is ignored.
			if (wiegandDataStruct.Values.Count == 8)
			{
				// Each VALUE is truncated to a byte and the 8 bytes form an Int64 in machine byte
				// order. For example, bytes 00 34 12 05 00 00 00 00 on a little-endian host give
				// number 0x1234 and facility 5.
				var wiegandData = BitConverter.ToInt64(wiegandDataStruct.Values.GetRange(0, 8).Select(value => (byte)value.Navigate<RPCInt>("VALUE").Value).ToArray(), 0);

				var number = (ushort)((wiegandData >> 8 & 0xFFFF));
				var facility = (ushort)((wiegandData >> 24 & 0xFFFF));

				// The third argument is 4 when the facility exceeds 255, otherwise 3.
				var wiegand = new Wiegand(facility, number, facility > 255 ? 4 : 3);

				var identifier = new Identifier<Wiegand>(wiegand);

				var ev = new Msg(orionReader.CoreType, orionReader.CoreId, "SYSTEM_MESSAGE");
				ev.SetIdentifier(identifier);
				SendMessage(ev);
			}
		}

		/// <summary>
		/// Resolves the object from TYPE, ID (0 when absent), INDEX and ADDRESS, and builds one
		/// message named after the event code. The object's PreprocessMessageFromCoreOrion decides
		/// whether the root still sends it.
		/// </summary>
		private void onRsEvent(RPCStruct eventStruct)
		{
			if (eventStruct == null)
			{
				return;
			}

			int eventTypeValue = eventStruct.Navigate<RPCInt>("TYPE").Value;
			int eventTypeNumber = eventTypeValue;

			var orionType = eventTypeValue;
			var orionId = (eventStruct.Navigate<RPCInt>("ID") ?? new RPCInt(0)).Value;
			var orionIndex = eventStruct.Navigate<RPCInt>("INDEX");
			var addressStruct = eventStruct.Navigate<RPCStruct>("ADDRESS");
			if (!tryFindObjectByAddress(orionType, orionId, orionIndex, addressStruct, out var orionObj))
			{
				return;
			}

			// The time is read before the EVENT check, so it is read even for events that are
			// dropped below.
			var orionEventTime = eventStruct.Navigate<RPCDateTime>("FULLDATETIME").Value;

			var orionEvent = eventStruct.Navigate<RPCInt>("EVENT");
			if (orionEvent == null)
			{
				return;
			}
			// Events of TYPE 12 are dropped here, after the lookup. State changes of that type are
			// handled in onChangeStateElements.
			if (eventTypeNumber == 12) return;

			// Event code 32 always becomes ACCESS_IN; every other code is named by
			// Utils.GetStringEvent.
			var eventName = orionEvent.Value == 32 ? "ACCESS_IN" : Utils.GetStringEvent(orionEvent.Value);

			var drarerexEvent = new Msg(orionObj.CoreType, orionObj.CoreId, eventName);
			// The lookup key is the event name in lower case plus "_description", e.g.
			// "access_in_description".
			var tryEventDescription = _localizer[$"{eventName}_description".ToLower()];
			if (!string.IsNullOrWhiteSpace(tryEventDescription))
			{
				drarerexEvent.Description = tryEventDescription;
			}
			drarerexEvent.SetParam("date", orionEventTime.ToString("dd-MM-yy"));
			drarerexEvent.SetParam("time", orionEventTime.ToString("HH:mm:ss"));

			var extendedData = eventStruct.Navigate<RPCStruct>("EXTENDEDDATA");


			if (extendedData != null)
			{
				var paramText = string.Empty;
				if (Utils.TryGetIntellectCardByBolidKeyData(extendedData, out var facility, out var card, out var touchMemory, out var pin))
				{
					if (!string.IsNullOrWhiteSpace(pin))
					{
						var pinIdentifier = new Identifier<Pin>(new Pin(pin));
						drarerexEvent.SetIdentifier(pinIdentifier);
					}
					if (!string.IsNullOrWhiteSpace(touchMemory))
					{
						var touchMemIdentifier = new Identifier<TouchMemory>(new TouchMemory(touchMemory));
						drarerexEvent.SetIdentifier(touchMemIdentifier);
					}

					// A Wiegand identifier is added only when both facility and card parse as
					// ushort. A facility over 255 selects 4 instead of 3.
					if (!string.IsNullOrWhiteSpace(facility) && !string.IsNullOrWhiteSpace(card) && ushort.TryParse(facility, out ushort uFacility) && ushort.TryParse(card, out ushort uCard))
					{
						var wiegandIdentifier = new Identifier<Wiegand>(new Wiegand(uFacility, uCard, uFacility > 255 ? 4 : 3));
						drarerexEvent.SetIdentifier(wiegandIdentifier);
					}
				}

				var accessByteInt = extendedData.Navigate<RPCInt>("ACCESSBYTE", "ACCESSBYTE");
				// Only the low 8 bits decide whether the access byte is reported and are decoded
				// into text. The parameter stores the full value.
				if (accessByteInt != null && (accessByteInt.Value & 0xFF) != 0)
				{
					drarerexEvent.SetParamInt("access_byte", accessByteInt.Value);
					paramText += (string.IsNullOrWhiteSpace(paramText) ? "" : ". ") + string.Join(",", Utils.GetAccessByteInfoList((byte)(accessByteInt.Value & 0xFF)));
				}

				if (!string.IsNullOrWhiteSpace(paramText))
				{
					drarerexEvent.SetParam("param0", paramText);
				}
			}

			// A true result means the object handled the event itself, so the root does not send
			// it.
			if (!orionObj.PreprocessMessageFromCoreOrion(drarerexEvent, orionEvent.Value, eventStruct))
			{
				SendMessage(drarerexEvent);
			}
		}

		/// <summary>
		/// Resolves the object the same way as onRsEvent and reads its new states. Because of
		/// IsMultistate these come either from the LONGSTATE array or from the single STATE value.
		/// They are then routed by object kind.
		/// </summary>
		private void onChangeStateElements(RPCStruct stateStruct)
		{
			if (stateStruct == null)
			{
				return;
			}

			int eventTypeValue = stateStruct.Navigate<RPCInt>("TYPE").Value;
			int eventTypeNumber = eventTypeValue;
			var orionType = eventTypeValue;
			var orionId = (stateStruct.Navigate<RPCInt>("ID") ?? new RPCInt(0)).Value;
			var orionIndex = stateStruct.Navigate<RPCInt>("INDEX");
			var addressStruct = stateStruct.Navigate<RPCStruct>("ADDRESS");

			if (!tryFindObjectByAddress(orionType, orionId, orionIndex, addressStruct, out var orionObj))
			{
				return;
			}

			var states = new List<int>();

			if (IsMultistate)
			{
				states.AddRange(stateStruct.Navigate<RPCArray>("LONGSTATE").Values.Select(v => v.Navigate<RPCInt>("VALUE").Value));
			}
			else
			{
				states.Add(stateStruct.Navigate<RPCInt>("STATE").Value);
			}

			// For TYPE 12, states are copied to door readers only when the object's
			// "emulate_doors" is 1.
			if (eventTypeNumber == 12)
			{
				if (orionObj.DrarerexParams.GetParamAsInt32("emulate_doors") == 1)
				{
					// An odd id selects reader 2 and an even id reader 1. For example, id 7 gives
					// 2 and id 6 gives 1, matching the AccessPoint lookup that maps both ids to
					// one ACS.
					var address = (orionId & 1) == 1 ? 2 : 1;

					// This "ap_type" is read from the root's parameters, not the object's. Any
					// non-zero value sends the states to every ACSReader child, whatever its
					// address.
					var apType = base.DrarerexParams.GetParamAsInt32("ap_type");
					foreach (var doorReader in orionObj.FindAllChildren<ACSReader>(r => apType != 0 || r.Address == address, false))
					{
						doorReader.AppendDoorState(states.Select(s => Utils.GetStringState(s)).ToArray());
					}
				}
			}
			else if (orionObj is ACSReader reader)
			{
				reader.AppendReaderStates(states.Select(s => Utils.GetStringState(s)).ToArray());
			}
			else
			{
				var stateNames = states.Select(s => Utils.GetStringState(s)).ToList();

				// States are assigned only when they differ from the current ones.
				if (!orionObj.CheckStatesEqual(stateNames))
				{
					orionObj.AssignStates(stateNames);
				}
			}
		}

		private void onNewDeviceResetTimer(object sender, System.Timers.ElapsedEventArgs e)
		{
			_logger.LogTrace(Notices.Driver.LogId, "beginSyncObjectsTree because onNewDeviceResetTimer");
		}

		private void onNewDevice(RPCStruct newDeviceStruct)
		{

		}

		private void onReadConfigurationResult(RPCStruct stateStruct)
		{
			if (stateStruct == null)
			{
				return;
			}

			// The device is found from the COMPORT, PKUADDRESS and DEVICEADDRESS members of the
			// result.
			if (TryFindAcsDeviceByAddress(stateStruct, out var orionDevice))
			{
				(orionDevice as DeviceBase).ProcessReadConfigurationResult(stateStruct);
			}
		}

		private void onPKUConfigurationResult(RPCStruct stateStruct)
		{
			if (stateStruct == null)
			{
				return;
			}

			// The result goes to the first port that reports a pult in configuration. If none
			// does, it is dropped.
			var port = FindFirstChild<Port>(p => p.PultInConfiguration, false);

			port?.ProcessPKUConfigurationResult(stateStruct);
		}

		/// <summary>
		/// Reports key and table synchronisation progress. A full success sends one message and
		/// stops. Per-key results are filtered by the "refresh_echo" parameter. Other comments are
		/// forwarded when refresh_echo is above 0.
		/// </summary>
		private void onRefreshTablesResult(RPCStruct resultStruct)
		{
			var everythingIsComplete = resultStruct.Navigate<RPCBool>("EverythingIsComplete");
			var showKeysProgress = resultStruct.Navigate<RPCBool>("ShowKeysProgress");
			var progress = resultStruct.Navigate<RPCInt>("Progress");
			var methodName = resultStruct.Navigate<RPCString>("MethodName");
			var comment = resultStruct.Navigate<RPCString>("Comment");

			// Success needs ShowKeysProgress and EverythingIsComplete both true and Progress
			// exactly 100. A missing member counts as not successful.
			bool syncCompleteSuccessfully = showKeysProgress?.Value == true && everythingIsComplete?.Value == true &&
											progress?.Value == 100;

			bool syncFailed = comment != null && methodName != null && methodName.Value == "SynchronizeKeys";

			if (syncCompleteSuccessfully)
			{
				SendSysMessage("Синхронизация завершена");
				return;
			}

			var keyCode = resultStruct.Navigate<RPCString>("KEYCODE");
			var passwordStatus = resultStruct.Navigate<RPCBool>("PasswordStatus");
			var passwordID = resultStruct.Navigate<RPCInt>("PasswordID");

			var callDescription = string.Empty;
			var execInfo = string.Empty;
			OrionTreeBase orionObj = null;

			var refreshEcho = DrarerexParams.GetParamAsInt32("refresh_echo");

			//Проверяет наличие хоть какой-то инфы по ключу
			if (passwordID != null && passwordStatus != null && methodName != null && methodName.Value != "GetPasswordListWithStatus")
			{
				bool isKeyWithError = comment != null;

				// refresh_echo 0 reports only failed keys, 1 only successful ones, and other
				// values such as 2 report both.
				if (!isKeyWithError && refreshEcho == 0 || isKeyWithError && refreshEcho == 1)
				{
					return;
				}

				// The lookup result is not checked. If no device is found, orionObj stays null and
				// the message comes from the root.
				TryFindAcsDeviceByAddress(resultStruct, out orionObj);

				var strUserId = passwordID.Value.ToString();
				// The user is matched by comparing PasswordID as text with the user's Id. Without
				// a match the raw KEYCODE is shown.
				var user = SprParser.Get().IntellectUsers.Values.FirstOrDefault(u => u.Id == strUserId);

				callDescription = $"Синхронизация ключа: {(user == null ? keyCode.Value : user.Name)} ({(!isKeyWithError ? "успешно" : "ошибка")})";

				if (isKeyWithError)
				{
					execInfo = comment.Value;
				}
			}
			else if (comment != null && refreshEcho > 0)
			{
				callDescription = comment.Value;

				// Long comments are cut to 255 characters, e.g. a 300-character comment keeps its
				// first 255.
				if (callDescription.Length >= 255)
				{
					callDescription = callDescription.Substring(0, 255);
				}
			}

			if (!string.IsNullOrWhiteSpace(callDescription))
			{
				var echo = new Msg(orionObj == null ? CoreType : orionObj.CoreType, orionObj == null ? CoreId : orionObj.CoreId, "SYSTEM_MESSAGE");
				try
				{
					echo.SetParam("param0", callDescription);
				}
				catch { }
				// ex_param holds the error comment for a failed key and is empty in every other
				// case.
				echo.SetParam("ex_param", execInfo);
				SendMessage(echo);
			}
		}

		#endregion

		#region Обработчики переданных сообщений

		/// <summary>
		/// Routes each core event by MethodName and always passes the first value to the chosen
		/// handler. Names not listed here are ignored.
		/// </summary>
		internal void onCoreEventReceived(object sender, CoreEventArgs e)
		{
			switch (e.Event.MethodName)
			{
				case "ONRSEVENT":
					try
					{
						onRsEvent(e.Event.Values[0].Navigate<RPCStruct>("DATAEVENTS"));
						break;
					}
					catch (Exception ex)
					{
						var sb = new StringBuilder();
						sb.AppendLine(ex.ToString());
						sb.AppendLine(ex.StackTrace);
						sb.AppendLine(e.Event.MethodName);
						sb.AppendLine(e.Event.Values[0].GetRawData().ToString());
						// Before rethrowing, the exception text, stack trace, method name and raw
						// event data are written to a text file. The file goes in the directory
						// above the application base path and is named with the date and the
						// seconds since midnight.
						File.WriteAllText(String.Format("{0}\\OrionEventFail({1} {2}).txt", Path.GetDirectoryName(AppContext.BaseDirectory), DateTime.Now.Date.ToShortDateString(), DateTime.Now.TimeOfDay.TotalSeconds), sb.ToString());
						throw ex;
					}

				case "ONINITIATIVE":
					{
						onInitiative(e.Event.Values[0] as RPCStruct);
						break;
					}

				case "ONCHANGESTATEELEMENTS":
					{
						onChangeStateElements(e.Event.Values[0] as RPCStruct);
						break;
					}

				case "ONNEWDEVICE":
					{
						onNewDevice(e.Event.Values[0] as RPCStruct);
						break;
					}

				case "ReadConfigurationResult":
					{
						// These results answer configuration reads and go to the device found at
						// the given address.
						onReadConfigurationResult(e.Event.Values[0] as RPCStruct);
						break;
					}
				case "SynchronizeKeysResult":
				// Both names share one handler, which reads the same progress and key members.
				case "RefreshTablesResult":
					{
						onRefreshTablesResult(e.Event.Values[0] as RPCStruct);
						break;
					}
				case "UnwantedKeysResult":
					{
						// This is the answer to the DELETE_UNWANTED request. processUnwantedKeys
						// turns it into a delete request.
						processUnwantedKeys(e.Event.Values[0] as RPCStruct);
						break;
					}

				case "DeleteUKeysResult":
					{
						// Only an EverythingIsComplete member set to true counts as success.
						if (e.Event.Navigate<RPCBool>(0, "EverythingIsComplete")?.Value == true)
						{
							SendSysMessage("Неиспользуемые ключи успешно удалены");
						}
						// A failed deletion sends no message here.
						break;
					}

				case "WriteConfToPKUResult":
					{
						// Forwarded to the port whose pult is currently in configuration.
						onPKUConfigurationResult(e.Event.Values[0] as RPCStruct);
						break;
					}
				case "ADCResult":
					{
						ADCHelper.ProcessADCResult(e.Event);
						break;
					}
					

			}
		}

		internal void onCoreDisconnected(object sender, CoreLinkArgs e)
		{
			_logger.LogDebug(Notices.Driver.LogId, "Core connection lost: {0}", e.Info);
			SetCoreLostState();
		}

		internal void onCoreConnected(object sender, CoreLinkArgs e)
		{
			_logger.LogDebug(Notices.Driver.LogId, "Core connection established: {0}", e.Info);
			SetCoreConnectedState();
		}

		protected override void onInit(Msg message)
		{
		}

		/// <summary>
		/// Marks the root CORE_LOST and walks every descendant. Ports, pults and pult readers get
		/// OBTAINED, devices and device children get STATE0250, and all other objects keep their
		/// states. An object matching several cases takes the first one.
		/// </summary>
		internal void SetCoreLostState()
		{
			var parentStates = new List<string> { "CORE_LOST" };
			AssignStates(parentStates);

			FindAllChildren<OrionTreeBase>(true).ForEach(c =>
			{
				List<string> targetState;

				switch (c)
				{
					case Port _:
					case Pult _:
					case PultReader _:
						targetState = new List<string> { "OBTAINED" };
						break;
					case DeviceBase _:
					case DeviceChild _:
						targetState = new List<string> { "STATE0250" };
						break;
					default:
						targetState = null;
						break;
				}

				if (targetState != null)
				{
					c.AssignStates(targetState);
				}
			});
		}

		/// <summary>
		/// Only the root's state is changed; descendants keep whatever states they last had.
		/// </summary>
		internal void SetCoreConnectedState()
		{
			var parentStates = new List<string> { "CORE_CONNECTED" };
			AssignStates(parentStates);
		}

		#endregion

		public void Dispose()
		{
		}

		/// <summary>
		/// These values are what "module_alg" stores. Collaboration is the default, skips
		/// configuration commands and matches partitions and groups by index instead of id.
		/// </summary>
		internal enum ModuleAlgorithms
		{
			Synchronization = 0,
			Collaboration = 1,
			Configuration = 2,
		}
	}
}
