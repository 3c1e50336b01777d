namespace RunModule.talnemex_run.Communication.Device.DeviceAddress
{
    /// <summary>
    /// Address of a node by its subnet and its 48-bit Neuron ID.
    /// </summary>
    internal class DeviceNeuronIdAddress : DeviceAbstractAddress
    {
        internal override Types Type => Types.NeuronId;
        internal byte Subnet { get; }
        internal long NeuronID { get; }

        public DeviceNeuronIdAddress(byte subnet, long neuronId)
        {
            Subnet = subnet;
            NeuronID = neuronId;
        }

        public override string ToString() => $"Subnet {Subnet} Neuron ID {NeuronID:X12}";
    }
}
