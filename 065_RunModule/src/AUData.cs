/*
 * Holds a fixed description of one addressable unit: its train, unit type, serial, short address
 * and logic number, all set once by the constructor and read-only afterwards.
 */
namespace RunModule
{
    class AUData
    {
        internal TrainSNID.Trains Train { get; private set; }
        internal Protocol.AUTypes TRType { get; private set; }
        internal uint Serial { get; private set; }
        internal byte ShortAddress { get; private set; }
        internal byte LogicNumber { get; private set; }

        internal AUData(TrainSNID.Trains train, Protocol.AUTypes trType, uint serial, byte shortAddress, byte logicNumber)
        {
            this.Train = train;
            this.TRType = trType;
            this.Serial = serial;
            this.ShortAddress = shortAddress;
            this.LogicNumber = logicNumber;
        }

        /// <summary>
        /// Pads the serial to eight digits and the short address to three, then left-aligns the
        /// type in 20 characters; serial 123 with short address 7 gives "[serial: 00000123] [short:
        /// 007]".
        /// </summary>
        public override string ToString()
        {
            return $"[serial: {this.Serial:D8}] [short: {this.ShortAddress:D3}] {this.TRType,-20}";
        }
    }
}
