/*
 * Base for device nodes: it reads the device's own parameters, builds the address and
 * configuration structures that requests carry, and handles operator actions that arrive through
 * onMessage. Configuration reading runs in stages: READ_CFG queues a request, progress reports
 * then arrive in ProcessReadConfigurationResult, and on completion a status query is queued.
 * ConfigurationReading and _lastProgress carry state between these stages; they block a second
 * read and make the status query report progress instead of asking. They are reset on failure, on
 * event 250, and the flag is also cleared on completion.
 */
using dralaria.driver.sdk_orion.sdk_orion_run;
using DRAREREX.Misc;
using Microsoft.Extensions.Logging;

namespace RunModule
{
    internal abstract class DeviceBase : OrionTreeBase
    {
        internal DeviceBase(Msg message, ILogger logger) : base(message, logger)
        {
            ConfigurationReading = false;
            _lastProgress = 0;
        }
        /// <summary>
        /// Last progress percentage seen; it suppresses repeated progress messages and is what the
        /// status query reports while a read is running.
        /// </summary>
        private int _lastProgress;
        internal bool ConfigurationReading { get; set; }
        internal override bool IsMultistate
        {
            get
            {
                // Multistate only when the parameter is exactly 1; any other value counts as
                // single-state.
                return DrarerexParams.GetParamAsInt32("multistate") == 1;
            }
        }
        internal int OrionDeviceType
        {
            get
            {
                return DrarerexParams.GetParamAsInt32("type");
            }
        }
        /// <summary>
        /// A device without a non-blank version parameter reports that it cannot be created
        /// manually.
        /// </summary>
        protected override bool canNotBeCreatedManually()
        {
            return String.IsNullOrWhiteSpace(DrarerexParams.GetParam("version"));
        }
        /// <summary>
        /// Only device types 4, 16 and 34 count as having keys; this decides whether key deletion
        /// is queued and whether the key count is shown.
        /// </summary>
        private bool isDeviceWithKeys()
        {
            switch (OrionDeviceType)
            {
                case 4:
                case 16:
                case 34:
                    return true;
                default: return false;
            }
        }
        /// <summary>
        /// For any other type nothing is queued, so the action has no effect.
        /// </summary>
        private void processDeleteAcsData(ReactOperatorData operatorData)
        {
            if (isDeviceWithKeys())
            {
                AddReact(new OrionPacket("DeleteKeys", true, new RPCStruct(new RPCMember("MethodNameForAnswer", new RPCString("DeleteKeysResult")),
                    new RPCMember("COMPORT", new RPCInt(GetParent<Port>().Address)), new RPCMember("PKUADDRESS", new RPCInt(GetParent<Pult>().Address)), new RPCMember("DEVICEADDRESS", new RPCInt(Address)))),
                    "удаление ключей", operatorData, true);
            }
        }
        /// <summary>
        /// Always yields true. While a read is in progress it reports the stored progress without
        /// querying; otherwise it asks for the configuration status of every device and picks the
        /// entry whose port, pult and device addresses equal this device's.
        /// </summary>
        private async Task<bool> processAcsGetStatus(Transport.WriteDelegate writer)
        {
            bool hasKeys = isDeviceWithKeys();
            if (ConfigurationReading)
            {
                Msg message = new Msg(base.CoreType, base.CoreId, "SYSTEM_MESSAGE");
                message.Description = $"Чтение конфигурации: {_lastProgress}%";
                SendMessage(message);
                return true;
            }
            OrionPacket answer = await writer(new OrionPacket("GetDeviceConfigurationStatus", true, new RPCStruct()));
            int port = GetParent<Port>().Address;
            int pult = GetParent<Pult>().Address;
            int address = Address;
            RPCValue configuration = answer.Navigate<RPCArray>(0, "DEVICELIST").Values.FirstOrDefault(d =>
            {
                return d.Navigate<RPCInt>("COMPORT").Value == port && d.Navigate<RPCInt>("PKUADDRESS").Value == pult && d.Navigate<RPCInt>("DEVICEADDRESS").Value == address;
            });
            // A device missing from the list is only logged at trace level, and no status message
            // is sent.
            if (configuration == null)
            {
                _logger.LogTrace(Notices.Driver.LogId, "orion dbg: device {0} is not exists in GetDeviceConfigurationStatus", CoreId);
                return true;
            }
            bool value = configuration.Navigate<RPCBool>("DeviceConfigurationStatus").Value;
            int keys = configuration.Navigate<RPCInt>("KeysCount").Value;
            Msg message1 = new Msg(base.CoreType, base.CoreId, "SYSTEM_MESSAGE");
            message1.Description = value ? "Вычитана" : "Не вычитана";
            // The key count is appended only for keyed devices whose configuration has been read.
            if (hasKeys && value)
            {
                message1.Description += $". Ключей : {keys}";
            }
            SendMessage(message1);
            return true;
        }
        /// <summary>
        /// Refuses with a notice when a read is already running or queued. The flag is set only
        /// after the answer passes checkAnswerAndNotify, so a rejected request leaves the device
        /// free to try again.
        /// </summary>
        internal async Task<bool> ProcessReadConfigurationAsync(Transport.WriteDelegate writer, ReactOperatorData operatorData = null)
        {
            if (ConfigurationReading)
            {
                SendSysMessage("Конфигурация уже считывается или в очереди на считывание");
                return false;
            }
            OrionPacket request = new OrionPacket("ReadConfiguration", true, new RPCStruct(new RPCMember("MethodNameForAnswer", new RPCString("ReadConfigurationResult")), new RPCMember("ID", new RPCInt(OrionID)), // нужно считывать только текущее устройство
                new RPCMember("COMPORT", new RPCInt(GetParent<Port>().Address)), new RPCMember("PKUADDRESS", new RPCInt(GetParent<Pult>().Address)), new RPCMember("DEVICEADDRESS", new RPCInt(Address)), new RPCMember("ReaderAddress", new RPCInt(0))));
            OrionPacket answer = await writer(request);
            if (checkAnswerAndNotify(answer, "чтение конфигурации", operatorData, true))
            {
                ConfigurationReading = true;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Event 250 clears the read state and tells the port to drop its pult configuration
        /// status; the method always returns false.
        /// </summary>
        internal override bool PreprocessMessageFromCoreOrion(Msg intellectMessage, int eventNumber, RPCStruct eventStruct)
        {
            if (eventNumber == 250)
            {
                _lastProgress = 0;
                ConfigurationReading = false;
                GetParent<Port>().SetPultConfigurationStatus(false);
            }
            return false;
        }
        /// <summary>
        /// A non-blank Comment ends the read as failed and resets progress. Otherwise each report
        /// is compared with the stored value: for the reports 0, 5, 10, 10, 20, 100 only 10 and 20
        /// produce percentage messages, and 100 ends the read.
        /// </summary>
        internal void ProcessReadConfigurationResult(RPCStruct resultStruct)
        {
            bool hasKeys = isDeviceWithKeys();
            RPCString comment = resultStruct.Navigate<RPCString>("Comment");
            if (!String.IsNullOrWhiteSpace(comment?.Value))
            {
                Msg message = new Msg(base.CoreType, base.CoreId, "SYSTEM_MESSAGE");
                message.Description = "Сбой";
                SendMessage(message);
                SendSysMessage(comment.Value);
                ConfigurationReading = false;
                _lastProgress = 0;
                return;
            }
            int progress = resultStruct.Navigate<RPCInt>("Progress").Value;
            RPCBool complete = resultStruct.Navigate<RPCBool>("EverythingIsComplete");
            RPCBool keys = resultStruct.Navigate<RPCBool>("ShowKeysProgress");
            // The start message fires only when the stored progress is non-zero, so a first 0
            // after a reset produces no message.
            if (progress == 0 && _lastProgress != progress)
            {
                SendSysMessage("Начало чтения конфигурации и ключей");
                if (hasKeys)
                {
                    Msg message = new Msg(base.CoreType, base.CoreId, "SYSTEM_MESSAGE");
                    message.Description = "Чтение";
                    SendMessage(message);
                }
            }
            else if (progress == 100)
            {
                // Only the presence of EverythingIsComplete matters, not its value; without it a
                // 100 report leaves the read running.
                if (complete != null)
                {
                    ConfigurationReading = false;
                    // The end message names keys whenever ShowKeysProgress is present, while the
                    // percentage message below also needs it to be true.
                    string message = keys != null ? "Окончание чтения ключей" : "Окончание чтения конфигурации";
                    SendSysMessage(message);
                    // Queued through the root so it receives a writer; the flag is already cleared
                    // at this point, so the queued status query does not stop at the progress
                    // report.
                    GetParent<OrionRoot>().AddCoreReactAsync(writer => processAcsGetStatus(writer));
                }
            }
            else if (progress % 10 == 0 && progress != _lastProgress)
            {
                string message = $"Чтение {(keys != null && keys.Value ? "ключей" : "конфигурации")}: {progress}%";
                SendSysMessage(message);
            }
            // Stored for every report that is not a failure, including reports that produced no
            // message.
            _lastProgress = progress;
        }
        /// <summary>
        /// The flag switches between two naming schemes for the same three addresses; a device
        /// whose type equals DeviceListParser.DeviceType.None sends 0 as its device address.
        /// </summary>
        internal RPCStruct GetAddressStruct(bool cutomFields = false)
        {
            return new RPCStruct(
                new RPCMember(cutomFields ? "COMPORT" : "ADDRPORT", new RPCInt(GetParent<Port>().Address)), new RPCMember(cutomFields ? "PKUADDRESS" : "ADDRPULT", new RPCInt(GetParent<Pult>().Address)), new RPCMember(cutomFields ? "DEVICEADDRESS" : "ADDRDEVICE", new RPCInt(OrionDeviceType == DeviceListParser.DeviceType.None ? 0 : Address)));
        }
        /// <summary>
        /// The port's ID with the low byte of the device address shifted into bits 8 to 15. For
        /// example, address 0x12 adds 0x1200, and address 300 adds only 0x2C00 because the higher
        /// bits are masked off.
        /// </summary>
        internal override int OrionID
        {
            get
            {
                return GetParent<Port>().OrionID | (Address & 0xFF) << 8;
            }
        }
        /// <summary>
        /// Always uses the ADDR* field names and reports the status as ON, along with the type and
        /// version parameters.
        /// </summary>
        internal RPCStruct GetConfigurationStruct()
        {
            return new RPCStruct(new RPCMember("ADDRESS", this.GetAddressStruct(false)), new RPCMember("RPCSTATUSDEVICE", new RPCString("ON")), new RPCMember("TYPE", new RPCInt(DrarerexParams.GetParamAsInt32("type"))), new RPCMember("VERSION", new RPCInt(DrarerexParams.GetParamAsInt32("version"))));
        }
        /// <summary>
        /// The PARTS and GROUPS parameters pick which of the given partitions and groups are
        /// included; partitions come first in the list, then groups.
        /// </summary>
        public RPCStruct GetTranslateEventsStruct(List<Partition> allPartitions, List<Group> allGroups)
        {
            List<Partition> partitions = Utils.ParseSyncLib(DrarerexParams, allPartitions, "PARTS");
            List<Group> groups = Utils.ParseSyncLib(DrarerexParams, allGroups, "GROUPS");
            RPCArray list = new RPCArray(partitions.Select(ip => ip.GetTranslateEventsStruct()));
            list.Values.AddRange(groups.Select(ig => ig.GetTranslateEventsStruct()));
            return new RPCStruct(new RPCMember("DEVICEADDRESS", new RPCInt(Address)),
            new RPCMember("BROADCASTCONFIG", new RPCInt(DrarerexParams.GetParamAsInt32("translated_events"))), new RPCMember("BROADCASTOBJECTLIST", list));
        }
        /// <summary>
        /// Renames children of the given type using a composite format in which {0} is the child
        /// address, {1} the device address, {2} the port address, {3} the child CoreId and {4} this
        /// device's CoreId. For example, "Zone {0}-{1}" names child 3 on device 7 "Zone 3-7".
        /// </summary>
        private void assignNames(Msg message)
        {
            if (!message.ContainsParam("child_type") || !message.ContainsParam("format"))
            {
                SendSysMessage("Недостаточно данных для операции");
                return;
            }
            string childType = message.GetParam("child_type");
            string format = message.GetParam("format");
            if (String.IsNullOrWhiteSpace(format))
            {
                SendSysMessage("Формат для операции не может быть пустым");
                return;
            }
            if (String.IsNullOrWhiteSpace(childType))
            {
                SendSysMessage("Невалидный тип элементов для операции");
                return;
            }
            List<DeviceChild> children = FindAllChildren<DeviceChild>(c => c.CoreType == childType, false);
            if (children.Count == 0)
            {
                SendSysMessage("Нет элементов для выполнения операции");
                return;
            }
            Port port = GetParent<Port>();
            List<Tuple<DeviceChild, string>> prepared;
            try
            {
                // A format that throws for any child, such as one using {5}, aborts the whole
                // operation before anything is sent.
                prepared = children.Select(c => new Tuple<DeviceChild, string>(c, String.Format(format, c.Address, Address, port.Address, c.CoreId, CoreId))).ToList();
            }
            catch
            {
                SendSysMessage("Критическая ошибка формата операции");
                return;
            }
            // Every name must be 5 to 60 characters long and all names must be distinct; a single
            // failure cancels every rename.
            if (prepared.Any(s => s.Item2.Length > 60 || s.Item2.Length < 5))
            {
                SendSysMessage("Результирующая строка не может быть длиннее 60 или короче 5 символов");
                return;
            }
            if (prepared.Select(s => s.Item2).Distinct().Count() != prepared.Count)
            {
                SendSysMessage("В результате операции не может быть дубликатов");
                return;
            }
            prepared.ForEach(c => SendMessage(SharpUtils.CoreMessageHelper.GetUpdateObjectMessage(c.Item1.CoreType, c.Item1.CoreId, new Dictionary<string, object>
            {
                ["name"] = c.Item2
            })));
            SendSysMessage("Операция выполнена");
        }
        /// <summary>
        /// Reading and status queries are queued through the root so they receive a writer. Key
        /// deletion is queued directly, renaming runs at once, and other actions are ignored.
        /// </summary>
        protected override void onMessage(Msg message)
        {
            switch (message.Action)
            {
                case "READ_CFG":
                    GetParent<OrionRoot>().AddCoreReactAsync(writer => ProcessReadConfigurationAsync(writer, new ReactOperatorData(message)));
                    break;
                case "CLEAR_ACS_DATA":
                    processDeleteAcsData(new ReactOperatorData(message));
                    break;
                case "ACS_GET_STATUS":
                    GetParent<OrionRoot>().AddCoreReactAsync(writer => processAcsGetStatus(writer));
                    break;
                case "ASSIGN_NAMES":
                    assignNames(message);
                    break;
                default: break;
            }
        }
    }
}
