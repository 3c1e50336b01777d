namespace RunModule.talnemex_run.Communication.Device.DeviceAddress
{
    /// <summary>
    /// Address of the nodes that carry one tag.
    /// </summary>
    internal class DeviceTagAddress : DeviceAbstractAddress
    {
        internal override Types Type => Types.Tag;
        internal byte Tag { get; }

        public DeviceTagAddress(byte tag)
        {
            Tag = tag;
        }

        public override string ToString() => $"Tag {Tag}";
    }
}
