using Brivimex.Mifare;

namespace Brivimex.Protocol.Dtr.PRP18
{
    /// <summary>
    /// The reader model this protocol speaks to: its model name in the device signature and the
    /// product id its FTDI USB bridge reports (the bridge's default).
    /// </summary>
    public static class Model
    {
        public const string Name = "PRP18";
        public const ushort PID = 0x6001;
    }

    public static class Constants
    {
        /// <summary>
        /// The key MIFARE Classic cards leave the factory with.
        /// </summary>
        public static MifareClassicKey MifareClassicDefaultKey { get; } = new("FFFFFFFFFFFF");
    }
}
