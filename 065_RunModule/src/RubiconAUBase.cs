
/*
 * Base class for the AU device nodes that sit below a RubiconTrainBase and a RubiconSUBase in the
 * tree. It keeps a serial number and a loop address, both parsed from the node's parameter
 * message. onInit and onSetParams both call updateSerialAndAddress, so the two values are
 * refreshed at start-up and again on every parameter change. Subclasses supply TRType and pack
 * their own parameters into bytes through GetCfgData. CreateLinkedSNID combines the parent SU's
 * type and serial with the train and the address to identify one element of this device.
 */
namespace RunModule
{
    internal abstract class RubiconAUBase : RubiconTreeBase, ITCOLinkedObject
    {
        internal abstract Protocol.AUTypes TRType { get; }

        internal uint Serial { get; private set; }
        internal byte Address { get; private set; }
        /// <summary>
        /// Looks up the nearest RubiconTrainBase ancestor on each read, and returns Trains.Invalid
        /// when there is none.
        /// </summary>
        internal TrainSNID.Trains RubiconTrain
        {
            get
            {
                RubiconTrainBase train = GetParent<RubiconTrainBase>();
                if (train != null)
                    return train.RubiconTrain;
                return TrainSNID.Trains.Invalid;
            }
        }

        /// <summary>
        /// The default configuration is empty; subclasses that have settings override this with
        /// their packed bytes.
        /// </summary>
        internal virtual List<byte> GetCfgData() { return []; }

        /// <summary>
        /// Address stays 0 until onInit parses the real value from the message.
        /// </summary>
        internal RubiconAUBase(DRAREREX.Misc.Msg message) : base(message)
        {
            Address = 0;
        }

        void updateSerialAndAddress(DRAREREX.Misc.Msg message)
        {
            uint uiSerial;
            // The serial must parse as a uint and fit in 24 bits (at most 0xFFFFFF = 16777215);
            // otherwise a system message is sent and Serial is set to 0.
            if (!uint.TryParse(message.GetParam(RubiconParams.SERIAL), out uiSerial) || uiSerial > 0xffffff)
            {
                sendSystemMessage("Некорректный серийный номер");
                Serial = 0;
            }
            else
                Serial = uiSerial;

            byte bAddress;
            // Zero and text that does not parse both give Address 0, so a valid address is 1 to
            // 255.
            if (!byte.TryParse(message.GetParam(RubiconParams.NUMBER), out bAddress) || bAddress == 0)
            {
                sendSystemMessage("Некорректный адрес на шлейфе");
                Address = 0;
            }
            else
                Address = bAddress;
        }

        protected override void onInit(DRAREREX.Misc.Msg message)
        {
            base.onInit(message);
            GetParent<RubiconTrainBase>();

            updateSerialAndAddress(message);
        }

        /// <summary>
        /// When parameters are reapplied, the serial number and address are read again from the
        /// current DrarerexParams, not from oldParams.
        /// </summary>
        protected override void onSetParams(DRAREREX.Misc.Msg oldParams)
        {
            updateSerialAndAddress(DrarerexParams);
        }

        SNID ITCOLinkedObject.CreateLinkedSNID(ushort element)
        {
            RubiconSUBase su = GetParent<RubiconSUBase>();
            // Address 0 means the address is unset or was invalid, and then no SNID is built.
            if (Address <= 0 || Address > 255)
                return null;

            // Only the low byte of element is used, so element 0x1234 becomes 0x34.
            return new TrainSNID(su.SUType, su.Serial, RubiconTrain, Address, (byte)(element & 0xff));
        }
    }
}
