/*
 * Base for SUs under the PPK. It keeps a Serial and a NetID parsed from the SERIAL and RBC_ID
 * parameters on init and after every parameter update. GetCfgItem combines them with the
 * subclass's SUType and config bytes into an SUCfg. An instance constructed with isPPK true keeps
 * NetID fixed at PPK_NET_ID, because the update skips RBC_ID for it.
 */
using System;
using System.Collections.Generic;

using DRAREREX.Misc;

using SharpUtils;

namespace RunModule
{
    /// <summary>
    /// Базовый класс технологических устройств - подчинённых ППК
    /// </summary>
    internal abstract class RubiconSUBase : RubiconTreeBase, ITCOLinkedObject
    {
        internal static readonly UInt16 PPK_NET_ID = 0xFFFF;

        internal UInt16 Serial { get; private set; }
        internal UInt16 NetID { get; private set; }

        internal abstract Protocol.NetDevTypes SUType { get; }

        internal RubiconSUBase(Msg message, bool isPPK = false) : base(message) {
            Serial = 0x00;
            NetID = isPPK ? PPK_NET_ID : (UInt16)0x0;
        }

        /// <summary>
        /// Subclasses may override this mask, which is ORed into every NetID parsed from RBC_ID.
        /// </summary>
        protected virtual UInt16 suNetMask { get => 0x5000; }

        protected virtual List<byte> getCfgData() { return new List<byte>(); }

        internal SUCfg GetCfgItem() {
            return new SUCfg(SNID.Create(SUType, Serial, NetID), getCfgData());
        }

        internal virtual void ProcessReadedCfg(SUCfg readedCfg) { }

        private void updateSerialAndNetID(Msg message) {
            UInt16 unitSerial;
            // A bad serial produces a system message and resets Serial to 0, which also makes
            // CreateLinkedSNID return null.
            if (!UInt16.TryParse(message.GetParam(RubiconParams.SERIAL), out unitSerial)) {
                sendSystemMessage("Некорректный серийный номер");
                Serial = 0x00;
            } else {
                Serial = unitSerial;
            }
            if (NetID != PPK_NET_ID) {
                UInt16 unitCoreId;
                if (!UInt16.TryParse(message.GetParam(RubiconParams.RBC_ID), out unitCoreId)) {
                    sendSystemMessage("Некорректный идентификатор");
                    NetID = 0x00;
                } else {
                    // Example: RBC_ID 3 with the default mask 0x5000 gives NetID 0x5003; a parse
                    // failure gives 0 instead.
                    NetID = (UInt16)(unitCoreId | suNetMask);
                }
            }
        }

        protected override void onInit(Msg message) {
            base.onInit(message);
            updateSerialAndNetID(message);
        }

        protected override void onSetParams(Msg oldParams) {
            // Reads from the current parameter set rather than the message, and does not call
            // base.onSetParams.
            updateSerialAndNetID(DrarerexParams);
        }

        SNID ITCOLinkedObject.CreateLinkedSNID(ushort element) {
            // Returns null when Serial is 0 or NetID equals the bare mask (RBC_ID 0). Otherwise it
            // uses SUType, Serial and element, and NetID is not included.
            return (Serial == 0x00 || NetID == suNetMask) ? null : SNID.Create(SUType, Serial, element);
        }
    }
}
