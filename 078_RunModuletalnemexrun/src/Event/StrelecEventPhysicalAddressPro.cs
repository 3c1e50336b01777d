/*
 * Holds a Pro physical event address: a short detector number and a byte line number, reported as
 * AddressTypes.PhysicalPro.
 */
namespace RunModule.talnemex_run.Event
{
    /// <summary>
    /// Физический адрес объекта (pro версия)
    /// </summary>
    class StrelecEventPhysicalAddressPro : StrelecEventAbstractAddress
    {
        internal override AddressTypes AddressType => AddressTypes.PhysicalPro;

        internal short DetectorAddress { get; private set; }
        internal byte LineAddress { get; private set; }

        public StrelecEventPhysicalAddressPro(short detectorAddress, byte lineAddress)
        {
            DetectorAddress = detectorAddress;
            LineAddress = lineAddress;
        }

        public override string ToString()
        {
            // Prints like {AddressType:PhysicalPro DetectorAddress:300 LineAddress:2}; unlike the
            // plain variant there is no PP field.
            return $"{{AddressType:{AddressType} DetectorAddress:{DetectorAddress} LineAddress:{LineAddress}}}";
        }
    }
}
