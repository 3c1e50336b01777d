/*
 * Base for devices that sit under a RubiconSUBase parent and are bound to it with the PPK's
 * WIRELESS command. Serial and Address are parsed from the object's parameters on init and after
 * every parameter update, and CreateLinkedSNID combines the address with the parent's serial to
 * address the device. onMessage turns BIND_START, BIND_STOP and BIND_DELETE actions into a
 * WIRELESS request queued on the RubiconPPK ancestor. PreprocessReactAnswer reads the answer,
 * reports progress as BIND_INFO messages and may resend the same request after one second.
 * _bindingFlag is shared by these paths and the delayed retries, and clearing it cancels a pending
 * retry.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;


using DRAREREX.Misc;

using SharpUtils;

using dralaria.primitives.consts;



namespace RunModule
{
    /// <summary>
    /// ТУ Ладога-РК - базовый класс устройств Ладоги-РК, которые упарвляются пультом
    /// </summary>
    internal abstract class LadogaChildBase : RubiconTreeBase, ITCOLinkedObject
    {
        /// <summary>
        /// Valid slot range 1..31; an Address outside it is stored as 0, and CreateLinkedSNID then
        /// returns null.
        /// </summary>
        internal static readonly byte RK_ADDR_MIN = 0x01;
        internal static readonly byte RK_ADDR_MAX = 0x1F;
        
        /// <summary>
        /// True from a START_BIND or DELETE request until a final answer, a lost link or BIND_STOP;
        /// a COMMAND_IN_PROGRESS answer leaves it set so the delayed retry can fire.
        /// </summary>
        private bool _bindingFlag;

        internal ushort Serial { get; private set; }
        internal byte Address { get; private set; }

        internal abstract Protocol.LadogaDevTypes TRType { get; }

        /// <summary>
        /// Device-specific config bytes; empty unless a subclass overrides it.
        /// </summary>
        internal virtual List<byte> GetCfgData() { return new List<byte>(); }

        private void updateSerialAndAddress() {
            // номер может быть '00-XX' в случае отсутствия аппарата в текущей конфигурации, если сохранять '00' в этишх случаях, то в базе появится недопустимый номер '0'
            byte trNumber;
            ushort trSerial;
            // If SERIAL is missing or not a number, TryParse leaves trSerial at 0, so Serial
            // becomes 0.
            ushort.TryParse(DrarerexParams.GetParam(RubiconParams.SERIAL), out trSerial);
            // Example: NUMBER "5" gives Address 5, while "0", "32" or "abc" give Address 0.
            if (!byte.TryParse(DrarerexParams.GetParam(RubiconParams.NUMBER), out trNumber) ||
                trNumber < RK_ADDR_MIN || trNumber > RK_ADDR_MAX) 
                Address = 0;
            else 
                Address = trNumber;
            Serial = trSerial;
        }

        /// <summary>
        /// Serial and Address are refreshed after base init and after every parameter update, so
        /// the SNID and the parent's slot configuration use current values.
        /// </summary>
        protected override void onInit(Msg message) {
            base.onInit(message);
            updateSerialAndAddress();
        }

        protected override void onSetParams(Msg oldParams) {
            base.onSetParams(oldParams);
            updateSerialAndAddress();
        }

        /// <summary>
        /// Builds the SNID from the parent's serial, the zero-based slot (Address - 1), the low
        /// byte of element and TRType. It returns null when Address is out of range or TRType is 0.
        /// Example: Address 3 with element 258 gives slot byte 2 and element byte 2.
        /// </summary>
        public SNID CreateLinkedSNID(ushort element)
        {
            RubiconSUBase pult = GetParent<RubiconSUBase>();
            return Address >= RK_ADDR_MIN && Address <= RK_ADDR_MAX && TRType != 0 ?
                new LadogaSNID(pult.Serial, (byte)(Address - 1), (byte)(element % 256), TRType) :
                null;
        }

        internal LadogaChildBase(Msg prms) : base(prms)
        {
            _bindingFlag = false;
        }

        /// <summary>
        /// Maps the two config bytes read for one slot. Bit 0x80 of byte 0 gives BINDED (1 or 0),
        /// the low nibble of byte 1 gives INTERVAL, and its high nibble gives RETRY. Example: 0x85,
        /// 0x3A gives BINDED 1, INTERVAL 10, RETRY 3. A list shorter than two bytes makes the
        /// indexer throw.
        /// </summary>
        internal static Dictionary<string, Object> CreateConfigParams(List<byte> cfgData) {
            return new Dictionary<string, object>()
                {
                    { RubiconParams.BINDED, ( cfgData[0] & 0x80) == 0x80 ? 1 : 0 },
                    { RubiconParams.INTERVAL, ( cfgData[1] & 0x0F) },
                    { RubiconParams.RETRY, ( ( cfgData[1] >> 4 ) & 0x0F) },
                };
        }

        /// <summary>
        /// Handles the PPK answer to a WIRELESS request and returns false for any other command. It
        /// returns true only for a COMMAND_IN_PROGRESS answer to START_BIND or DELETE, which keeps
        /// _bindingFlag set. Every other path returns false.
        /// </summary>
        internal override bool PreprocessReactAnswer(TransportReact react, PPKResponse responce) {

            if (react.Request.Command != Protocol.Commands.WIRELESS)
                return false;
            // The sub-command is the first request byte, as laid out by onMessage.
            Protocol.LadogaBindCommands command = (Protocol.LadogaBindCommands)react.Request.Data[0x00];
            // A null response counts as a lost PPK link and ends the attempt whatever the
            // sub-command was.
            if (responce == null)
            {
                sendBindInfoMessage("Связь с ППК потеряна.");
                _bindingFlag = false;
                return false;
            }
            if (command == Protocol.LadogaBindCommands.START_BIND)
            {
                switch (responce.ReturnCode)
                {
                    case Protocol.ReturnCodes.OK:
                        sendBindInfoMessage("Связано. Дождитесь обновления!");
                        // After a successful bind, the parent SU is queued for a configuration
                        // read.
                        GetParent<RubiconPPK>().AddSUToReadCfg(GetParent<RubiconSUBase>());
                        break;
                    case Protocol.ReturnCodes.COMMAND_IN_PROGRESS:
                        if (_bindingFlag)
                        {
                            sendBindInfoMessage("Попытка связывания. Ожидайте.");
                            // Resends the same request after one second unless the flag was
                            // cleared in the meantime, for example by BIND_STOP. This repeats for
                            // as long as the PPK keeps answering in progress.
                            Task.Delay(1000).ContinueWith(t => {
                                if (!_bindingFlag)
                                    return;
                                GetParent<RubiconPPK>().AddReact(this, react.Request.Command, react.Request.Data.ToArray());
                            });
                        }
                        return true;
                    case Protocol.ReturnCodes.CONFIG_ERROR:
                        sendBindInfoMessage("Ошибка адреса.");
                        break;
                    case Protocol.ReturnCodes.TYPE_ERROR:
                        sendBindInfoMessage("Ошибка типа.");
                        break;
                    case Protocol.ReturnCodes.ERROR:
                        sendBindInfoMessage("Общая ошибка связывания.");
                        break;
                    default:
                        sendBindInfoMessage("Непредвиденная проблема связывания.");
                        break;
                }
            }
            else if (command == Protocol.LadogaBindCommands.STOP_BIND)
                sendBindInfoMessage("Остановлено.");
            else if (command == Protocol.LadogaBindCommands.DELETE)
            {
                switch (responce.ReturnCode)
                {
                    case Protocol.ReturnCodes.OK:
                        sendBindInfoMessage("Связь удалена.");
                        GetParent<RubiconPPK>().AddSUToReadCfg(GetParent<RubiconSUBase>());
                        break;
                    case Protocol.ReturnCodes.COMMAND_IN_PROGRESS:
                        if (_bindingFlag)
                        {
                            sendBindInfoMessage("Попытка удаления. Ожидайте.");
                            // Uses the same one-second retry as START_BIND, but through a started
                            // task that sleeps instead of Task.Delay.
                            new Task(() => {
                                System.Threading.Thread.Sleep(1000);
                                if (!_bindingFlag)
                                    return;
                                GetParent<RubiconPPK>().AddReact(this, react.Request.Command, react.Request.Data.ToArray());
                            }).Start();
                        }
                        return true;
                    case Protocol.ReturnCodes.CONFIG_ERROR:
                        sendBindInfoMessage("Ошибка адреса.");
                        break;
                    case Protocol.ReturnCodes.ERROR:
                        sendBindInfoMessage("Общая ошибка связывания.");
                        break;
                    default:
                        sendBindInfoMessage("Непредвиденная проблема удаления.");
                        break;
                }
            }
            // Any final answer ends the attempt; a STOP_BIND answer leaves the flag as onMessage
            // already set it.
            if (command != Protocol.LadogaBindCommands.STOP_BIND)
                _bindingFlag = false;
            return false;
        }

        /// <summary>
        /// Reports progress text to the core as a BIND_INFO message addressed by this object's
        /// CoreType and CoreId.
        /// </summary>
        private void sendBindInfoMessage(string info) {
            Msg message = new Msg(CoreType, CoreId, "BIND_INFO");
            message.SetParam(RubiconParams.BIND_INFO, info);
            SendMessage(message);
        }

        /// <summary>
        /// Actions other than the three bind actions are ignored.
        /// </summary>
        protected override void onMessage(Msg message) {
            Protocol.LadogaBindCommands comm;
            switch (message.Action)
            {
                case "BIND_START":
                    comm = Protocol.LadogaBindCommands.START_BIND;
                    break;
                case "BIND_STOP":
                    comm = Protocol.LadogaBindCommands.STOP_BIND;
                    break;
                case "BIND_DELETE":
                    comm = Protocol.LadogaBindCommands.DELETE;
                    break;
                default:
                    return;
            }
            
            // Проверка на связь
            if (!GetParent<RubiconPPK>().TransportReady) {
                sendBindInfoMessage("Нет связи с ППК.");
                return;
            }

            // Остановка при попытке начать заново
            if (comm == Protocol.LadogaBindCommands.START_BIND && _bindingFlag)
            {
                sendBindInfoMessage("Процедура связывания уже начата.");
                return;
            }

            // No request is sent when the device has no valid address or type.
            SNID pultSnid = CreateLinkedSNID(0);
            if (pultSnid == null)
                return;
            // Request layout: sub-command byte, then the SNID bytes, then the Address for
            // START_BIND and DELETE, then the TRType byte for START_BIND only.
            List<byte> data = new List<byte>() { (byte)comm };
            data.AddRange(pultSnid.GetBytes(false));
            if (comm == Protocol.LadogaBindCommands.START_BIND || comm == Protocol.LadogaBindCommands.DELETE)
            {
                // Set before queuing so the answer handler and the retries see an active attempt.
                _bindingFlag = true;
                sendBindInfoMessage("Подготовка...");
                data.Add(Address);
                if (comm == Protocol.LadogaBindCommands.START_BIND)
                    data.Add((byte)TRType);
            }
            else if (comm == Protocol.LadogaBindCommands.STOP_BIND)
                _bindingFlag = false;
            // BIND_STOP has already cleared the flag before this point, so any pending retry is
            // dropped when it wakes.
            GetParent<RubiconPPK>().AddReact(this, Protocol.Commands.WIRELESS, data.ToArray());
        }
    }
}
