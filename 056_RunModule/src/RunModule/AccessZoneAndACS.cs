/*
 * Builds configuration table rows for an access controller. AccessZone yields one zone row from
 * its address. ACS turns its reader and relay children, plus the entry and exit zones named in its
 * parameters, into access point rows and reader rows. TryFillAccessPointTableRaws checks the
 * children against the device type and "ap_type", then appends to the caller's two lists. It
 * returns an error text, or an empty string when the rows were added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRAREREX.Misc;
using dralaria.primitives.consts;
using Microsoft.Extensions.Logging;

namespace RunModule
{
    internal class AccessZone : OrionTreeBase
    {
        internal AccessZone(Msg message, ILogger logger) : base(message, logger)
        {
        }

        /// <summary>
        /// For example, address 0 gives ID 1 and address 3 gives ID 4; GetTableRaw still writes the
        /// unshifted address as INDEX.
        /// </summary>
        internal override int OrionID => Address + 1;// Почему-то ID 0 не работает

        protected override int getAddress(Msg message)
        {
            return message.GetParamAsInt32("address");
        }

        internal TablesHelper.TableRaw GetTableRaw()
        {
            return new TablesHelper.TableRaw(new List<TablesHelper.TableParam>
            {
              {new TablesHelper.TableParam("ID", new RPCInt(OrionID))},
              {new TablesHelper.TableParam("INDEX", new RPCInt(Address))},
              {new TablesHelper.TableParam("NAME", new RPCString(DrarerexParams.GetParam("name")))}
            });
        }

        public override UnitType Type { get { return UnitType.Zone; } }
    }

    /// <summary>
    /// Обобщенный класс ACS
    /// </summary>
    internal class ACS : DeviceBase
    {
        internal ACS(Msg message, ILogger logger) : base(message, logger)
        {
        }

        public override UnitType Type { get { return UnitType.Controller; } }

        /// <summary>
        /// Reads "zone_in" for the entry side and "zone_out" for the exit side. A blank or missing
        /// value, or a value that no zone's CoreId matches, gives null, and getAccessPointRaw then
        /// writes zone 0.
        /// </summary>
        private AccessZone? getAccessZone(IEnumerable<AccessZone> zones, bool isEntry)
        {
            var strZoneID = DrarerexParams.GetParam(isEntry ? "zone_in" : "zone_out");
            if (!string.IsNullOrWhiteSpace(strZoneID))
            {
                return zones.FirstOrDefault(r => r.CoreId == strZoneID);
            }
            return null;
        }

        /// <summary>
        /// Throws when the reader is null; TryFillAccessPointTableRaws catches this and returns the
        /// text. With idShift the row points at OrionID + 1, the same id that getAccessPointRaw
        /// gives the shifted access point, so each reader row refers to an existing point row.
        /// </summary>
        private TablesHelper.TableRaw getRdrAccessPointRaw(int accessMode, ACSReader? reader, bool idShift)
        {
            if (reader == null)
            {
                throw new InvalidOperationException("Не хватает валидного считывателя для конфигурации точки доступа");
            }

            return new TablesHelper.TableRaw(new List<TablesHelper.TableParam>
            {
              {new TablesHelper.TableParam("ID", new RPCInt(FakeIDGenerator.GetNextID()))},// Кажется, id тут не важен
              {new TablesHelper.TableParam("READERID", new RPCInt(reader.OrionID))},
              {new TablesHelper.TableParam("ACCESSPOINTID", new RPCInt(OrionID + (idShift ? 1 : 0)))},
              {new TablesHelper.TableParam("ACCESSMODE", new RPCInt(accessMode))},//Основной режим доступа
              {new TablesHelper.TableParam("MODE", new RPCInt(12))}//Режим работы выходов
            });
        }

        /// <summary>
        /// A null relay writes key 0 and a null zone writes zone 0. The ID uses the same +1 shift
        /// as the matching reader row.
        /// </summary>
        private TablesHelper.TableRaw getAccessPointRaw(int mode, ACSRelay? relayIn, ACSRelay? relayOut, AccessZone? zoneIn, AccessZone? zoneOut, bool idShift)
        {
            return new TablesHelper.TableRaw(new List<TablesHelper.TableParam>
            {
              {new TablesHelper.TableParam("ID", new RPCInt(OrionID + (idShift ? 1 : 0)))},//При работе с тремя считывателями необходимо увеличивать id точек доступа
              {new TablesHelper.TableParam("NAME", new RPCString(DrarerexParams.GetParam("name")))},
              {new TablesHelper.TableParam("POINTTYPE", new RPCInt(1))},

              {new TablesHelper.TableParam("INKEYID", new RPCInt(relayIn == null ? 0 : relayIn.OrionID))},//АП на вход (0, если не определено)
              {new TablesHelper.TableParam("INDURATION", new RPCInt(7))},//U-вкл АП на вх 
              {new TablesHelper.TableParam("INCOMMAND", new RPCInt(0))},//Исполнительная команда (просто выключить выход)

              {new TablesHelper.TableParam("OUTKEYID", new RPCInt(relayOut == null ? 0 : relayOut.OrionID))},//АП на выход (0, если не определено)
              {new TablesHelper.TableParam("OUTDURATION", new RPCInt(8))},//U-вкл АП на выход
              {new TablesHelper.TableParam("OUTCOMMAND", new RPCInt(0))},//Исполнительная команда (просто выключить выход)

              {new TablesHelper.TableParam("INDEXZONE1", new RPCInt(zoneIn == null ? 0 : zoneIn.OrionID))},//Зона доступа на вх
              {new TablesHelper.TableParam("INDEXZONE2", new RPCInt(zoneOut == null ? 0 : zoneOut.OrionID))},//Зона доступа на выход

              {new TablesHelper.TableParam("MODE", new RPCInt(mode))}
            });
        }

        /// <summary>
        /// Any check that fails before the switch returns a message with both lists untouched.
        /// </summary>
        internal string TryFillAccessPointTableRaws(List<TablesHelper.TableRaw> apRaws, List<TablesHelper.TableRaw> rdrRaws)
        {
            // Device type 4 takes the C2000-4 branch, and every other type is handled as the
            // C2000-2 in the messages.
            var isC2K4 = OrionDeviceType == 4;
            var readers = FindAllChildren<ACSReader>(r => true, false);
            if (readers.Count == 0)
            {
                return "Ошибка точки доступа. Отсутствуют считыватели!";
            }
            // Only the count is checked here; that readers with addresses 1 and 2 both exist is
            // checked further down.
            if (!isC2K4 && readers.Count < 2)
            {
                return "Ошибка точки доступа. C2000-2 - для конфигурации необходимы оба считывателя.";
            }

            var accessType = DrarerexParams.GetParamAsInt32("ap_type");
            var relays = FindAllChildren<ACSRelay>(r => true, false);
            if (relays.Count == 0)
            {
                return "Ошибка точки доступа. Отсутствуют реле!";
            }
            // ap_type 1 may run with a single relay, because that case uses relay1 as both the
            // entry and the exit key.
            if (!isC2K4 && relays.Count < 2 && accessType != 1)
            {
                return "Ошибка точки доступа. C2000-2 - для данного типа конфигурации необходимы оба реле.";
            }

            // Children are picked by address 1 and 2; a missing one is null, which becomes key 0
            // in an access point row.
            var relay1 = relays.FirstOrDefault(r => r.Address == 1);
            var relay2 = relays.FirstOrDefault(r => r.Address == 2);
            var reader1 = readers.FirstOrDefault(r => r.Address == 1);
            var reader2 = readers.FirstOrDefault(r => r.Address == 2);
            // Zones are searched among the children of the OrionRoot ancestor, not among this
            // device's own children.
            var zones = GetParent<OrionRoot>().FindAllChildren<AccessZone>(r => true, false);
            var zoneIn = getAccessZone(zones, true);
            var zoneOut = getAccessZone(zones, false);
            if (isC2K4)
            {
                if (accessType != 0)
                {
                    return "Ошибка точки доступа. C2000-4 - может быть только тип '2 двери на вход'";
                }
            }
            else
            {
                if (reader1 == null || reader2 == null)
                {
                    return "Ошибка точки доступа. Для С2000-2 в конфигурации должны быть определены оба считывателя (с адресами 1 и 2).";
                }
            }
            // The C2000-4 needs only reader 1, because case 0 skips the second point on that
            // device.
            if (isC2K4 && reader1 == null)
            {
                return "Ошибка точки доступа. Для С2000-4 в конфигурации должны быть определен считыватель с адресом 1";
            }
            try
            {
                switch (accessType)
                {
                    // On the C2000-2 a second access point is added with relay2 and the zones
                    // swapped (exit zone as entry), its id shifted by one. With OrionID 5, points
                    // 5 and 6 are made; reader 1 refers to 5 and reader 2 to 6.
                    case 0:
                        //монолитный режим
                        apRaws.Add(getAccessPointRaw(1, relay1, null, zoneIn, zoneOut, false));
                        rdrRaws.Add(getRdrAccessPointRaw(1, reader1, false));
                        if (!isC2K4)
                        {
                            apRaws.Add(getAccessPointRaw(1, relay2, null, zoneOut, zoneIn, true));
                            rdrRaws.Add(getRdrAccessPointRaw(1, reader2, true));
                        }
                        break;
                    case 1://Биквалентный вход - считыватели включены последовательно
                    case 2://Биквалентный проход - считыватели включены последовательно
                    case 3://Биквалентный вход и выход - считыватели включены последовательно
                    // A single access point in mode 3, with both readers bound to it unshifted:
                    // reader 1 gets access mode 1 and reader 2 gets access mode 2. The exit key is
                    // relay1 for ap_type 1, otherwise relay2.
                    case 4:
                        //биквалентный режим
                        apRaws.Add(getAccessPointRaw(3, relay1, (accessType == 1 ? relay1 : relay2), zoneIn, zoneOut, false));
                        rdrRaws.Add(getRdrAccessPointRaw(1, reader1, false));
                        rdrRaws.Add(getRdrAccessPointRaw(2, reader2, false));
                        break;
                    // Any other ap_type returns before a row is added.
                    default:
                        return "Ошибка точки доступа. Невалидный тип.";
                }
            }
            catch (Exception ex)
            {
                // The exception text becomes the result, for example from a null reader 2 on a
                // C2000-4 in cases 1 to 4; rows appended before the throw stay in the lists.
                return ex.ToString();
            }

            // An empty string tells the caller the rows were filled.
            return string.Empty;
        }
    }
}
