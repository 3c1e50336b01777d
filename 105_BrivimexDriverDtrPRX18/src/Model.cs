namespace Brivimex.Protocol.Dtr.PRX18
{
    /// <summary>
    /// The PRX18 reader model: its model name in the device signature and the product id its FTDI
    /// USB bridge reports (the bridge's default). It speaks the PRP18 packet protocol, whose packet
    /// data its driver's commands carry.
    /// </summary>
    public static class Model
    {
        public const string Name = "PRX18";
        public const ushort PID = 0x6015;
    }
}
