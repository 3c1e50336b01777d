/*
 * Holds a physical event address made of PP, detector and line numbers, each a byte, and reports
 * AddressTypes.Physical.
 */
namespace RunModule.talnemex_run.Event
{
    /// <summary>
    /// Физический адрес объекта
    /// </summary>
    class StrelecEventPhysicalAddress : StrelecEventAbstractAddress
    {
        internal override AddressTypes AddressType => AddressTypes.Physical;

        internal byte PPAddress { get; private set; }
        internal byte DetectorAddress { get; private set; }
        internal byte LineAddress { get; private set; }

        public StrelecEventPhysicalAddress(byte ppAddress, byte deviceAddress, byte lineAddress)
        {
            PPAddress = ppAddress;
            DetectorAddress = deviceAddress;
            LineAddress = lineAddress;
        }

        public override string ToString()
        {
            // Doubled braces print literal braces, giving for example {AddressType:Physical
            // PPAddress:1 DeviceAddress:5 LineAddress:2}; the detector is labelled DeviceAddress
            // here.
            return $"{{AddressType:{AddressType} PPAddress:{PPAddress} DeviceAddress:{DetectorAddress} LineAddress:{LineAddress}}}";
        }
    }
}
