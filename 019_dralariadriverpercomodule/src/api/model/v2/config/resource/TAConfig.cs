/*
 * Builds the 12-byte payload for command 0x2101. The constructor sets default timings and font
 * numbers, which callers can change through the properties before Serialize.
 */
using dralaria.driver.perco.module.interfaces;
using dralaria.driver.perco.module.interfaces.resource;
using System.Collections.Generic;

namespace dralaria.driver.perco.module.api.model.v2.config.resource
{
    internal class TAConfig : IPercoData<IEnumerable<byte>>
    {
        internal const ushort CMND = 0x2101;

        public ushort RealSize { get { return 12; } }
        public ushort Command { get { return CMND; } }

        internal byte TimeForResponse { get; set; }
        internal byte Direction { get; set; }
        internal byte AntiPass { get; set; }
        internal byte Balance { get; set; }
        internal byte TimeInfo { get; set; }
        internal byte FontsNumTime { get; set; }
        internal byte FontsNumSecond { get; set; }
        internal byte FontsNumAccess { get; set; }
        internal byte FontsNumNameSurname { get; set; }
        internal byte FontsNumBalance { get; set; }
        internal byte FontsNumProc { get; set; }
        internal byte FontsNumOff { get; set; }
        internal byte FontsAccessBalance { get; set; }

        /// <summary>
        /// The defaults give a flag byte of 0x01 (Direction only) and 5 for both TimeInfo and
        /// TimeForResponse.
        /// </summary>
        internal TAConfig()
        {
            this.TimeForResponse = 0x05;
            this.Direction = 0x01;
            this.AntiPass = 0x00;
            this.Balance = 0x00;
            this.TimeInfo = 0x05;
            this.FontsNumTime = 0x04;
            this.FontsNumSecond = 0x03;
            this.FontsNumNameSurname = 0x01;
            this.FontsNumAccess = 0x03;
            this.FontsAccessBalance = 0x05;
            this.FontsNumBalance = 0x05;
            this.FontsNumProc = 0x05;
            this.FontsNumOff = 0x05;
        }
        public IEnumerable<byte> Serialize()
        {
            // Bytes do not follow the property order: a zero byte first, then flags (Direction bit
            // 0, AntiPass bit 1, Balance bit 2), TimeInfo before TimeForResponse,
            // FontsNumNameSurname before FontsNumAccess, and FontsAccessBalance before
            // FontsNumBalance. Because << binds tighter than |, each flag is shifted before it is
            // combined.
            return new byte[]{
                0x00,
                (byte)(this.Direction | this.AntiPass << 0x01 | this.Balance << 0x02),
                this.TimeInfo,
                this.TimeForResponse,
                this.FontsNumTime,
                this.FontsNumSecond,
                this.FontsNumNameSurname,
                this.FontsNumAccess,
                this.FontsAccessBalance,
                this.FontsNumBalance,
                this.FontsNumProc,
                this.FontsNumOff
            };
        }
    }
}
