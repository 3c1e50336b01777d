namespace RunModule.talnemex_run.Communication.Device.DeviceAddress
{
    /// <summary>
    /// Address of one node: its subnode (the segment) and its node number. Two node addresses are
    /// equal when both numbers are, so an answer can be matched to its request.
    /// </summary>
    internal class DeviceNodeAddress : DeviceAbstractAddress
    {
        internal override Types Type => Types.Node;
        internal byte Subnode { get; }
        internal byte Node { get; }

        public DeviceNodeAddress(byte subnode, byte node)
        {
            Subnode = subnode;
            Node = node;
        }

        public override bool Equals(object? obj) => obj is DeviceNodeAddress other && other.Subnode == Subnode && other.Node == Node;

        public override int GetHashCode() => Subnode << 8 | Node;

        public override string ToString() => $"{Subnode}.{Node}";
    }
}
