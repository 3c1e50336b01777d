/*
 * Base class for a loop of addressable devices under an SU. It reads its number from NUMBER on
 * init and on each parameter change, mapping 1 and 2 to trains A and B. On AD_FIND it checks the
 * children for duplicates and then sends a search command through the parent RubiconPPK.
 * CheckFoundAUDevices matches the search results against the children and sends core messages that
 * move addresses or create devices.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RunModule
{
	internal abstract class RubiconTrainBase : RubiconTreeBase
	{
		internal int Number { get; private set; }

		internal TrainSNID.Trains RubiconTrain
		{
			get
			{
				switch (Number)
				{
					case 1:
						return TrainSNID.Trains.A;
					case 2:
						return TrainSNID.Trains.B;
				}
				return TrainSNID.Trains.Invalid;
			}
		}

		internal RubiconTrainBase(DRAREREX.Misc.Msg message)
			: base(message)
		{ }

		private void updateNumber(DRAREREX.Misc.Msg message)
		{
			int number;
			// Non-numeric input, 0 and values above 2 set Number to 0, which RubiconTrain maps to
			// Invalid.
			if (!int.TryParse(message.GetParam(RubiconParams.NUMBER), out number) || number == 0 || number > 2)
			{
				sendSystemMessage("Некорректный номер шлейфа");
				Number = 0;
				return;
			}
			Number = number;
		}

		protected override void onInit(DRAREREX.Misc.Msg message)
		{
			base.onInit(message);
			updateNumber(message);
		}

		protected override void onSetParams(DRAREREX.Misc.Msg oldParams)
		{
			updateNumber(DrarerexParams);
		}

		internal void CheckFoundAUDevices(List<AUData> foundAUs)
		{
			if (foundAUs == null)
			{
				sendSystemMessage("Поиск не был завершен.");
				return;
			}
			if (foundAUs.Count == 0)
			{
				sendSystemMessage("Поиск завершён. Нет устройств на линии.");
				return;
			}

			//сохраняем уже добавленные у нас дубы и свободные адреса
			Dictionary<byte, RubiconAUBase> existedCoreAu = FindAllChildren<RubiconAUBase>(au => true).ToDictionary(k => k.Address, v => v);
			// Lists addresses 1 to 255 that no child holds, in ascending order. The ToDictionary
			// above needs unique addresses, and AD_FIND checks for that before searching.
			List<byte> freeAddresses = Enumerable.Range(1, 255).Select(i => (byte)i).Where(b => !existedCoreAu.ContainsKey(b)).ToList();
			List<DRAREREX.Misc.Msg> messages = new List<DRAREREX.Misc.Msg>();

			int changedCount = 0;
			int newCount = 0;
			int identicalCount = 0;

			foreach (var au in foundAUs)
			{
				//ищем устройство с совпадающим серийным номером и типом
				RubiconAUBase existed = FindFirstChild<RubiconAUBase>(e => e.TRType == au.TRType && e.Serial == au.Serial);

				if (existed != null)
				{
					if (existed.Address != au.ShortAddress)
					{
						messages.Add(SharpUtils.CoreMessageHelper.GetUpdateObjectMessage(existed.CoreType, existed.CoreId,
							new Dictionary<string, object>() {{RubiconParams.NUMBER, au.ShortAddress}}));
						freeAddresses.Remove(au.ShortAddress);
						// The device's old address is freed and placed first, so the next new
						// device whose own address is taken receives it.
						freeAddresses.Insert(0, existed.Address);
						changedCount++;
					}
					else
						identicalCount++;
				}
				else
				{
					string coreType;
					// Devices with no core type for this kind of train are skipped and not
					// counted, though the total still includes them.
					if (Utils.TryGetTrainCoreType(this is RubiconPPKTrain, au.TRType, out coreType))
					{
						if (freeAddresses.Count == 0)
						{
							sendSystemMessage("Отсутствуют свободные адреса для добавления адресных устройств!");
							// Stops the whole loop, but messages already collected are still sent
							// below.
							break;
						}
						// A new device keeps its reported address if that address is free,
						// otherwise it takes the first free one; for example, with children at 1
						// and 2, a device reporting 2 gets 3.
						byte address = freeAddresses.Contains(au.ShortAddress) ? au.ShortAddress : freeAddresses.First();
						freeAddresses.Remove(address);

						messages.Add(SharpUtils.CoreMessageHelper.GetCreateObjectMessage(coreType, CoreId,
							new Dictionary<string, object>()
							{
								{RubiconParams.NUMBER, address},
								{RubiconParams.SERIAL, au.Serial}
							}));
						newCount++;
					}
				}
			}

			messages.ForEach(m => SendMessage(m));

			sendSystemMessage(string.Format("Поиск завершен. Всего {0}. Новых ({1}), смена адреса ({2}), идентично ({3})",
			                                foundAUs.Count,
			                                newCount,
			                                changedCount,
			                                identicalCount));
		}

		protected override void onMessage(DRAREREX.Misc.Msg message)
		{
			if (message.Action == "AD_FIND")
			{
				if (RubiconTrain == TrainSNID.Trains.Invalid)
				{
					sendSystemMessage("Команда поиска отклонена. Шлейф не валиден.");
					return;
				}
				//проверку осуществляю снаружи, так как здесь выпадает дубликат с ошибкой при создании объекта
				List<RubiconAUBase> children = FindAllChildren<RubiconAUBase>(au => true);
				if (children.Count != children.GroupBy(c => c.Address).Count())
				{
					sendSystemMessage("Команда поиска отклонена. Присутствуют дубликаты адресов.");
					return;
				}
				// The key puts the type in the top byte above the serial, so equal serials of
				// different types count as distinct.
				if (children.Count != children.GroupBy(c => c.Serial | ((uint)c.TRType << 24)).Count())
				{
					sendSystemMessage("Команда поиска отклонена. Присутствуют дубликаты серийных номеров.");
					return;
				}

				RubiconSUBase parentSU = GetParent<RubiconSUBase>();
				TrainSNID snid = new TrainSNID(parentSU.SUType, parentSU.Serial, (ushort)(RubiconTrain == TrainSNID.Trains.A ? 0xA000 : 0xB000));
				List<byte> asduData = new List<byte>();
				asduData.AddRange(snid.GetBytes(true));
				// Payload: train SNID bytes, command code 30 as two bytes, two zero bytes, then
				// four 0xFF bytes.
				asduData.AddRange(BitConverter.GetBytes((ushort)30));
				asduData.AddRange(Enumerable.Repeat<byte>(0, 2));
				asduData.AddRange(Enumerable.Repeat<byte>(0xFF, 4));
				GetParent<RubiconPPK>().AddReact(this, Protocol.Commands.CONTROL, asduData.ToArray());
			}
		}
	}
}
