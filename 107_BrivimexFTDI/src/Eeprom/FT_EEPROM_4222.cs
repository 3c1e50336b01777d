/*
 * Declares structs that mirror native EEPROM records so they can be marshalled field by field to
 * and from unmanaged memory. Sequential layout makes declaration order and field types define the
 * byte layout, so reordering, inserting or retyping any field shifts every field after it. The two
 * HP structs wrap an existing 4232H record and append a USB-PD block. That block nests three
 * copies of the PDO current/voltage table and nine fixed seven-byte arrays.
 */
using System.Runtime.InteropServices;

namespace Brivimex.FTDI.Eeprom
{
    [StructLayout(LayoutKind.Sequential)]
    public struct FT_EEPROM_4222H
    {
        /// <summary>
        /// The shared header comes first, so code that reads only the header can treat the start of
        /// this struct like other EEPROM records that begin with the same header type.
        /// </summary>
        public FT_EEPROM_HEADER   common;        // common elements for all device EEPROMs
        /// <summary>
        /// No CharSet is given on StructLayout, so the default ANSI marshalling applies and this
        /// char takes one byte in the native layout, not two.
        /// </summary>
        public char Revision;
        public byte I2C_Slave_Address;   // Slave Address of the I2C
        public byte SPISuspend;          // Set by devices supporting the SPI Command /Response Protocol to allow resetting of the device.
        public byte SuspendOutPol;
        public byte EnableSuspendOut;
        public byte Clock_SlowSlew;
        public byte Clock_Drive;
        public byte IO0_SlowSlew;
        public byte IO1_SlowSlew;
        public byte IO2_SlowSlew;
        public byte IO3_SlowSlew;
        public byte IO_Drive;
        public byte SlaveSelect_PullUp;
        public byte SlaveSelect_PullDown;
        public byte SlaveSelect_Drive;
        public byte SlaveSelect_SlowSlew;
        public byte MISO_Suspend;
        public byte SIMO_Suspend;
        public byte IO2_IO3_Suspend;
        public byte SlaveSelect_Suspend;
        public byte GPIO0_Drive;
        public byte GPIO1_Drive;
        public byte GPIO2_Drive;
        public byte GPIO3_Drive;
        public byte GPIO0_SlowSlew;
        public byte GPIO1_SlowSlew;
        public byte GPIO2_SlowSlew;
        public byte GPIO3_SlowSlew;
        public byte GPIO0_PullDown;
        public byte GPIO1_PullDown;
        public byte GPIO2_PullDown;
        public byte GPIO3_PullDown;
        public byte GPIO0_PullUp;
        public byte GPIO1_PullUp;
        public byte GPIO2_PullUp;
        public byte GPIO3_PullUp;
        public byte GPIO0_OpenDrain;
        public byte GPIO1_OpenDrain;
        public byte GPIO2_OpenDrain;
        public byte GPIO3_OpenDrain;
        public byte GPIO0_Suspend;
        public byte GPIO1_Suspend;
        public byte GPIO2_Suspend;
        public byte GPIO3_Suspend;
        public byte FallingEdge;         // Makes the I2C clock output use falling edge to allow larger pull-up resistors in low speed connections.
        public byte BCD_Disable;         // Disables BCD signalling
        public byte BCD_OutputActiveLow; // Makes BCD open collector output go active low.
        public byte BCD_Drive;           // Outputs on BCD IO to 12 mA.
    };

    /// <summary>
    /// This struct has the same fields as FT_EEPROM_4233HP, so the two marshal to the same size and
    /// layout. A change to one is not carried over to the other.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FT_EEPROM_4232HP
    {
        public FT_EEPROM_4232H ft4232h;
        public FT_EEPROM_PD pd;
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct FT_EEPROM_4233HP
    {
        public FT_EEPROM_4232H ft4232h;
        public FT_EEPROM_PD pd;
    };

    /// <summary>
    /// Seven PDO entries are stored as pairs, with the ma value before the mv value in each. The
    /// fourteen ushorts give 28 bytes with no padding between them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FT_EEPROM_PD_PDO_MV_MA
    {
        //PDO
        public ushort PDO1ma;
        public ushort PDO1mv;
        public ushort PDO2ma;
        public ushort PDO2mv;
        public ushort PDO3ma;
        public ushort PDO3mv;
        public ushort PDO4ma;
        public ushort PDO4mv;
        public ushort PDO5ma;
        public ushort PDO5mv;
        public ushort PDO6ma;
        public ushort PDO6mv;
        public ushort PDO7ma;
        public ushort PDO7mv;
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct FT_EEPROM_PD
    {
        // USB-PD setting for TIMER
        public byte		srprs;
        public byte		sraprs;
        public byte		srrprs;
        public byte     saprs;
        public byte		vconns;
        public byte		passthru;
        public byte		extmcu;
        public byte		pd2en;
        public byte		pd1autoclk;
        public byte		pd2autoclk;
        public byte     useefuse;
        public byte     extvconn;
        public byte		count;

        public byte		gpio1;
        public byte		gpio2;
        public byte		gpio3;

        public byte		gpio4;
        public byte		gpio5;
        public byte		gpio6;
        public byte		gpio7;

        public byte		pd1lden;
        public byte		pd2lden;
        public byte		dispin;
        public byte		disenbm;
        public byte		disdisbm;

        public byte     ccselect;

        public byte		iset1;
        public byte		iset2;
        public byte		iset3;
        public byte     extiset;
        public byte		isetpd2;
        public byte     iseten;

        // Fixed PDO - GPIO level to set - 7 of them
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] PDO1_GPIO;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] PDO2_GPIO;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] PDO3_GPIO;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] PDO4_GPIO;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] PDO5_GPIO;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] PDO6_GPIO;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] PDO7_GPIO;

        // GPIO levels for the 0V and 5V reset values
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] VSET0V_GPIO;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] VSAFE5V_GPIO;

        /// <summary>
        /// The three tables are embedded by value, so they add 3 × 28 = 84 bytes inline in sink,
        /// source, sink-2 order.
        /// </summary>
        public FT_EEPROM_PD_PDO_MV_MA BM_PDO_Sink;
        public FT_EEPROM_PD_PDO_MV_MA BM_PDO_Source;
        public FT_EEPROM_PD_PDO_MV_MA BM_PDO_Sink_2;
        // Misc
        public byte		srt;
        public byte		hrt;
        public byte		sct;
        public byte     dit;
        /// <summary>
        /// Under default packing a ushort is aligned to a two-byte boundary, so adding or removing
        /// a byte field before it can add or remove a padding byte.
        /// </summary>
        public ushort	srcrt;
        public ushort	trt;
        public ushort	sofft;
        public ushort	nrt;
        public ushort	swct;
        public ushort	snkrt;
        public byte		dt;
        public byte     cnst;
        public ushort   it;
        public byte     i2caddr;
        /// <summary>
        /// A uint is aligned to four bytes, so padding can appear after i2caddr, depending on the
        /// offset reached by the fields before it.
        /// </summary>
        public uint     prou;

        public uint     trim1;
        public uint     trim2;

        /// <summary>
        /// Default packing rounds the struct's size up to a multiple of its largest field
        /// alignment, so trailing padding can follow this last byte.
        /// </summary>
        public byte     extdc;
    };
}
