using dralaria.boilerplate.data.model;
using dralaria.brivirio.module.services;
using DRAREREX.Misc;
using SharpUtils;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace RunModule
{
    /// <summary>
    /// Helpers shared by the tree objects: state and event ids, panel command packets, key codes
    /// and the lists of linked objects kept in settings.
    /// </summary>
    internal static class Utils
    {
        internal static readonly Version MinimumSupportedCoreVersion = new(2, 0);
        internal static readonly bool IsAppendOperatorData = false;
        internal static readonly bool IsSkipUnusedInputs = true;

        // State and event codes become ids such as STATE0250 and EVENT0028.
        internal static string GetStringState(int state) => $"STATE{state:D4}";
        internal static string GetStringEvent(int code) => $"EVENT{code:D4}";

        internal static string GetDeviceDefaultName(int type) => type switch { 4 => "С2000-4", 16 => "С2000-2", _ => "Прибор" };

        // A missing start is the earliest date the core takes; a missing end is the latest.
        internal static RPCDateTime GetBolidDateTime(DateTime? value, bool isEnd) =>
            new(value ?? (isEnd ? DateTime.MaxValue.Date : DateTime.MinValue));

        internal static OrionPacket GetControlObjectsPacket(string type, string command, int index) =>
            new("CONTROLOBJECTS", true, new RPCStruct(
                new RPCMember("MethodNameForAnswer", new RPCString("ControlObjectsResult")),
                new RPCMember("TYPE", new RPCString(type)),
                new RPCMember("COMMAND", new RPCString(command)),
                new RPCMember("INDEXOBJECT", new RPCInt(index))));

        internal static OrionPacket GetFGLaunchPacket(int index, string command) =>
            new("LAUNCHFIREGUARD", true, new RPCStruct(
                new RPCMember("MethodNameForAnswer", new RPCString("LaunchFireGuardResult")),
                new RPCMember("INDEXOBJECT", new RPCInt(index)),
                new RPCMember("COMMAND", new RPCString(command))));

        internal static bool IsParamChanged(Msg oldParams, Msg newParams, string name) => oldParams.GetParam(name) != newParams.GetParam(name);

        /// <summary>
        /// Objects listed in settings as NAME.ID.count with NAME.ID.i and NAME.TYPE.i; an id that
        /// matches no object, or an object of another type, is skipped.
        /// </summary>
        internal static List<T> ParseSyncLib<T>(Msg prms, IEnumerable<T> all, string name, string typeName = "type", string idName = "id") where T : OrionTreeBase
        {
            var result = new List<T>();
            for (var i = 0; i < prms.GetCount($"{name}.{idName}"); i++)
            {
                var type = prms.GetParam($"{name}.{typeName}.{i}");
                var found = all.FirstOrDefault(o => o.CoreId == prms.GetParam($"{name}.{idName}.{i}") && (type == "" || o.CoreType == type));
                if (found != null)
                    result.Add(found);
            }
            return result;
        }

        /// <summary>
        /// Dallas 1-Wire CRC-8 (polynomial x^8 + x^5 + x^4 + 1), the last byte of a key code.
        /// </summary>
        internal static byte CalcCrc8(IEnumerable<byte> bytes)
        {
            byte crc = 0;
            foreach (var b in bytes)
                for (int i = 0, v = b; i < 8; i++, v >>= 1)
                    crc = (byte)(((crc ^ v) & 1) != 0 ? (crc >> 1) ^ 0x8C : crc >> 1);
            return crc;
        }

        /// <summary>
        /// A PIN goes to the panel one digit a byte; anything but 1 to 12 digits is refused.
        /// </summary>
        internal static bool TryGetBolidPinBytes(string code, out List<byte>? bytes)
        {
            bytes = code.Length is > 0 and <= 12 && code.All(char.IsAsciiDigit) ? code.Select(c => (byte)(c - '0')).ToList() : null;
            return bytes != null;
        }

        /// <summary>
        /// A key code is eight bytes: a touch memory key as its 64-bit number, low byte first; a
        /// Wiegand card as family 0x01, card and facility (low byte first), two zero bytes and the
        /// CRC-8 of the seven bytes before it.
        /// </summary>
        internal static bool TryGetBolidKeyBytes(IIdentifier identifier, out List<byte>? bytes)
        {
            bytes = null;
            switch (identifier)
            {
                case Identifier<TouchMemory> tm when ulong.TryParse(tm.Id.Id, NumberStyles.HexNumber, null, out var code):
                    bytes = [.. BitConverter.GetBytes(code)];
                    break;
                case Identifier<Wiegand> wg:
                    bytes = [0x01, .. BitConverter.GetBytes((ushort)wg.Id.Card), .. BitConverter.GetBytes((ushort)wg.Id.Facility), 0, 0];
                    bytes.Add(CalcCrc8(bytes));
                    break;
            }
            return bytes != null;
        }

        /// <summary>
        /// Reads the key of an access event: EXTENDEDDATA holds CODETYPE (2 for a PIN) and CODE, the
        /// code bytes as written by TryGetBolidKeyBytes or TryGetBolidPinBytes. A key is reported as
        /// touch memory and, when it carries the Wiegand family byte, as facility and card too.
        /// </summary>
        internal static bool TryGetIntellectCardByBolidKeyData(RPCStruct extendedData, out string facility, out string card, out string touchMemory, out string pin)
        {
            facility = card = touchMemory = pin = string.Empty;
            var code = extendedData.Navigate<RPCArray>("CODE")?.Values.OfType<RPCInt>().Select(v => (byte)v.Value).ToArray();
            if (code == null || code.Length == 0)
                return false;
            if (extendedData.Navigate<RPCInt>("CODETYPE")?.Value == 2)
            {
                pin = string.Concat(code.Select(b => (char)('0' + b)));
                return true;
            }
            if (code.Length != 8)
                return false;
            touchMemory = BitConverter.ToUInt64(code, 0).ToString("X16");
            if (code[0] == 0x01 && code[5] == 0 && code[6] == 0)
            {
                card = BitConverter.ToUInt16(code, 1).ToString();
                facility = BitConverter.ToUInt16(code, 3).ToString();
            }
            return true;
        }

        /// <summary>
        /// The bits set in the access byte of an access event, lowest first.
        /// </summary>
        internal static IEnumerable<string> GetAccessByteInfoList(byte accessByte) =>
            Enumerable.Range(0, 8).Where(i => (accessByte & (1 << i)) != 0).Select(i => $"bit {i}");
    }

    static class UidExtensions
    {
        internal static string GetInternalType(this string uid)
        {
            // The regex captures the word just before a trailing ".number", so "zone.12" gives
            // "zone". With no match the result is an empty string.
            var regex = new Regex("(?<type>\\w+)\\.\\d+$");
            var match = regex.Match(uid);
            var ret = match.Groups["type"].Value;
            return ret;
        }
    }
    internal static class PersonExtensions
    {
        internal static bool GetStoreInDevice(this Person person)
        {
            // Missing keys or values of the wrong type fall back to false. The same applies below,
            // with 0 as the fallback for the key type.
            if (person.AdditionalParams.TryGetValue("sdk_bolid_store_in_device", out var value) && value is bool boolValue)
                return boolValue;
            return false;
        }

        internal static bool GetStoreInPku(this Person person)
        {
            if (person.AdditionalParams.TryGetValue("sdk_bolid_store_in_pku", out var value) && value is bool boolValue)
                return boolValue;
            return false;
        }

        internal static int GetKeyType(this Person person)
        {
            if (person.AdditionalParams.TryGetValue("sdk_bolid_key_type", out var value) && value is int intValue)
                return intValue;
            return 0;
        }
    }
    internal class ReactOperatorData
    {
        private Msg _reactMessage;
        internal ReactOperatorData(Msg reactMessage)
        {
            _reactMessage = reactMessage;
        }

        internal static void NotifyDefault(SharpUtils.TreeBase source, string param0)
        {
            source?.SendMessage("SYSTEM_MESSAGE", param0);
        }

        /// <summary>
        /// The prefix is the user name, or "Админ" when user_id is blank or unknown, followed by
        /// the sender parameter.
        /// </summary>
        internal void NorifyCore(SharpUtils.TreeBase source, string param0)
        {
            if (_reactMessage == null || source == null)
                return;
            var userId = _reactMessage.GetParam("user_id");
            var user = default(dralaria.brivirio.module.services.User);
            if (!string.IsNullOrWhiteSpace(userId) && !SprParser.Get().IntellectUsers.TryGetValue(userId, out user))
                user = null;
            var msgArgs = new Dictionary<string, object?>();
            // msgArgs is filled but never sent with the message.
            if (user != default)
                msgArgs.Add("param1", user.Id);
            source.SendMessage("SYSTEM_MESSAGE", $"[{(user == null ? "Админ" : user.Name)}({_reactMessage.GetParam("sender")})] {param0}");
        }
    }


    internal static class FakeIDGenerator //Генератор фейкового ID для приема команд с ядра Ориона
    {
        static object _locker;
        static int _currentID;
        static FakeIDGenerator()
        {
            _locker = new object();
            _currentID = 0;
        }

        /// <summary>
        /// The lock keeps IDs unique across threads. The first ID returned is 1.
        /// </summary>
        internal static int GetNextID()
        {
            lock (_locker)
            {
                _currentID++;
                return _currentID;
            }
        }
    }

    internal class OrionAddress
    {
        internal int Pult { get; private set; }
        internal int Port { get; private set; }
        internal int Device { get; private set; }
        internal int Element { get; private set; }

        private OrionAddress() { }

        /// <summary>
        /// Пытается разобрать адреса
        /// </summary>
        /// <param name="addressStruct">Структура адреса</param>
        /// <param name="portField">Поле , содержащее номер порта</param>
        /// <param name="pkuField">Поле, содержащее номер пульта</param>
        /// <param name="deviceField">Поле, содержащее номер устройства</param>
        /// <param name="aggregateField">Поле, содержащее номер элемента</param>
        /// <param name="address">Возвращает адрес из пакета, если удалось его разобрать</param>
        /// <returns>Удалось ли разобрать адрес</returns>
        internal static bool TryParse(RPCStruct? addressStruct, string portField, string pkuField, string deviceField, string aggregateField, out OrionAddress? address)
        {
            address = null;
            if (addressStruct == null)
                return false;

            var port = addressStruct.Navigate<RPCInt>(portField);
            var pult = addressStruct.Navigate<RPCInt>(pkuField);
            var device = addressStruct.Navigate<RPCInt>(deviceField);
            var element = addressStruct.Navigate<RPCInt>(aggregateField);

            // Only the port is required. A missing pult, device or element becomes 0.
            if (port == null)
                return false;

            address = new OrionAddress
            {
                Port = port.Value,
                Pult = pult == null ? 0 : pult.Value,
                Device = device == null ? 0 : device.Value,
                Element = element == null ? 0 : element.Value
            };

            return true;
        }

        /// <summary>
        /// Пытается разобрать адреса из стандартной посылки
        /// </summary>
        /// <param name="addressStruct">Структура адреса</param>
        /// <param name="address">Возвращает адрес из пакета, если удалось его разобрать</param>
        /// <returns>Удалось ли разобрать адрес</returns>
        internal static bool TryParse(RPCStruct? addressStruct, out OrionAddress? address)
        {
            return TryParse(addressStruct, "ADDRPORT", "ADDRPULT", "ADDRDEVICE", "ADDRELEMENT", out address);
        }
    }
}
