namespace RunModule.talnemex_run.Communication.Device.DeviceAddress
{
    /// <summary>
    /// Address of a subnode as a whole (IsGroup) or of its controller, as the search and the
    /// partition and output group commands address it.
    /// </summary>
    internal class DeviceGroupAddress : DeviceAbstractAddress
    {
        internal override Types Type => Types.Group;
        internal byte Address { get; }
        internal bool IsGroup { get; }

        public DeviceGroupAddress(byte address, bool isGroup)
        {
            Address = address;
            IsGroup = isGroup;
        }

        public override string ToString() => $"Group {Address}{(IsGroup ? "" : " controller")}";
    }
}
