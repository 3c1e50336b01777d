using dralaria.boilerplate.data.model;
using dralaria.brivirio.module.services;
using DRAREREX.Misc;
using SharpUtils;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace RunModule
{
    static class UidExtensions
    {
        internal static string GetInternalType(string uid)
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
