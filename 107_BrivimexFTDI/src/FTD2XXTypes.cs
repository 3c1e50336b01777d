/*
 * Numeric codes and interop layouts shared with the FTD2XX driver. They cover the status each call
 * returns, device type, open, event and purge flags, serial framing values, CBUS pin function
 * codes for several chip families, and the structs the driver fills. FtdiDevice passes the
 * FT_BITS, FT_STOP_BITS, FT_PARITY and FT_FLOW_CONTROL values to the driver when opening and
 * combines FT_PURGE bits to clear buffers. The values cross the native boundary as plain integers,
 * so they must keep the driver's numbering.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using S = System.Diagnostics.CodeAnalysis.SuppressMessageAttribute;

namespace Brivimex.FTDI
{
    /// <summary>
    /// Result of every driver call; ThrowIfError turns the error values into exceptions.
    /// </summary>
    public enum FT_STATUS : uint
    {
        /// <summary>
        /// FT_OK is the only success value; ThrowIfError turns each other member into an exception.
        /// </summary>
        FT_OK = 0,
        FT_INVALID_HANDLE = 1,
        FT_DEVICE_NOT_FOUND = 2,
        FT_DEVICE_NOT_OPENED = 3,
        FT_IO_ERROR = 4,
        FT_INSUFFICIENT_RESOURCES = 5,
        FT_INVALID_PARAMETER = 6,
        FT_INVALID_BAUD_RATE = 7,
        FT_DEVICE_NOT_OPENED_FOR_ERASE = 8,
        FT_DEVICE_NOT_OPENED_FOR_WRITE = 9,
        FT_FAILED_TO_WRITE_DEVICE = 10,
        FT_EEPROM_READ_FAILED = 11,
        FT_EEPROM_WRITE_FAILED = 12,
        FT_EEPROM_ERASE_FAILED = 13,
        FT_EEPROM_NOT_PRESENT = 14,
        FT_EEPROM_NOT_PROGRAMMED = 15,
        FT_INVALID_ARGS = 16,
        FT_OTHER_ERROR = 18
    }

    /// <summary>
    /// Chip type the driver reports for a device.
    /// </summary>
    public enum FT_DEVICE : uint
    {
        /// <summary>
        /// FtdiDevice uses FT_DEVICE_UNKNOWN as its DeviceType both before Open and after Close.
        /// </summary>
        FT_DEVICE_UNKNOWN = 3,
        FT_DEVICE_232R = 5
    }

    public static class FT_PARITY
    {
        public const byte FT_PARITY_NONE = 0;
    }

    public static class FT_FLOW_CONTROL
    {
        public const ushort FT_FLOW_NONE = 0x0000;
    }

    /// <summary>
    /// Head of the EEPROM contents the driver reads with FT_EE_ReadEx; the strings come back in the
    /// buffers passed beside it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FT_PROGRAM_DATA
    {
        /// <summary>
        /// Sequential layout keeps these fields in declaration order, which fixes their offsets for
        /// the native side. Reordering or inserting a field would shift every later one.
        /// </summary>
        public UInt32 Signature1;
        public UInt32 Signature2;
        public UInt32 Version;
        public UInt16 VendorId;
        public UInt16 ProductId;
    }

    /// <summary>
    /// These flags come from FT_DEVICE_LIST_INFO_NODE.Flags
    /// </summary>
    public enum FT_DEVICE_INFO_FLAGS : uint
    {
        /// <summary>
        /// Each member reuses its FT_FLAGS constant, so this enum and the raw bit tests in IsOpen
        /// and IsHighSpeed stay in agreement.
        /// </summary>
        FT_FLAGS_OPENED = FT_FLAGS.FT_FLAGS_OPENED,
        FT_FLAGS_HISPEED = FT_FLAGS.FT_FLAGS_HISPEED
    }

    /// <summary>
    /// These are bit masks, not ordinals. A node's Flags can have both set at once (value 3).
    /// </summary>
    public static class FT_FLAGS
    {
        public const uint FT_FLAGS_OPENED = 0x00000001;
        public const uint FT_FLAGS_HISPEED = 0x00000002;
    }

    public static class FT_OPEN
    {
        /// <summary>
        /// Single-bit values, one for each way of selecting the device to open.
        /// </summary>
        public const uint FT_OPEN_BY_SERIAL_NUMBER = 0x00000001;
        public const uint FT_OPEN_BY_DESCRIPTION = 0x00000002;
        public const uint FT_OPEN_BY_LOCATION = 0x00000004;
    }

    public static class FT_EVENT
    {
        // Flags for FT_SetEventNotification
        public const uint FT_EVENT_RXCHAR = 0x00000001;
        public const uint FT_EVENT_MODEM_STATUS = 0x00000002;
        public const uint FT_EVENT_LINE_STATUS = 0x00000004;
    }

    public static class FT_BITS
    {
        public const byte FT_BITS_7 = (7);
        public const byte FT_BITS_8 = (8);
    }

    public static class FT_STOP_BITS
    {
        public const byte FT_STOP_BITS_1 = (0);
        /// <summary>
        /// FT_STOP_BITS_1 is 0, not 1, and no member has the value 1. Pass these constants, not a
        /// count of stop bits.
        /// </summary>
        public const byte FT_STOP_BITS_2 = (2);
    }

    public static class FT_PURGE
    {
        /// <summary>
        /// These bits can be ORed. FtdiDevice.Initialize passes FT_PURGE_RX | FT_PURGE_TX (3) to
        /// clear both buffers, while PurgeRX and PurgeTX pass one bit each.
        /// </summary>
        public const byte FT_PURGE_RX = (1);
        public const byte FT_PURGE_TX = (2);
    }

    /// <summary>
    /// CBUS function codes for the 232R. The same number means a different function in
    /// FT_XSERIES_CBUS and FT_232H_CBUS (0x01 is PWRON here but TXLED in the others), so use the
    /// table for the chip at hand.
    /// </summary>
    public static class FT_232R_CBUS
    {
        public const byte FT_232R_CBUS_TXDEN = (0x00);
        public const byte FT_232R_CBUS_PWRON = (0x01);
        public const byte FT_232R_CBUS_RXLED = (0x02);
        public const byte FT_232R_CBUS_TXLED = (0x03);
        public const byte FT_232R_CBUS_TXRXLED = (0x04);
        public const byte FT_232R_CBUS_SLEEP = (0x05);
        public const byte FT_232R_CBUS_CLK48 = (0x06);
        public const byte FT_232R_CBUS_CLK24 = (0x07);
        public const byte FT_232R_CBUS_CLK12 = (0x08);
        public const byte FT_232R_CBUS_CLK6 = (0x09);
        public const byte FT_232R_CBUS_IOMODE = (0x0A);
        public const byte FT_232R_CBUS_BITBANG_WR = (0x0B);
        public const byte FT_232R_CBUS_BITBANG_RD = (0x0C);
    }

    public static class FT_XSERIES_CBUS
    {
        public const byte FT_X_SERIES_CBUS_TRISTATE = 0x00;
        public const byte FT_X_SERIES_CBUS_TXLED = 0x01;
        public const byte FT_X_SERIES_CBUS_RXLED = 0x02;
        public const byte FT_X_SERIES_CBUS_TXRXLED = 0x03;
        public const byte FT_X_SERIES_CBUS_PWREN = 0x04;
        public const byte FT_X_SERIES_CBUS_SLEEP = 0x05;
        public const byte FT_X_SERIES_CBUS_DRIVE_0 = 0x06;
        public const byte FT_X_SERIES_CBUS_DRIVE_1 = 0x07;
        public const byte FT_X_SERIES_CBUS_IOMODE = 0x08;
        public const byte FT_X_SERIES_CBUS_TXDEN = 0x09;
        public const byte FT_X_SERIES_CBUS_CLK24 = 0x0A;
        public const byte FT_X_SERIES_CBUS_CLK12 = 0x0B;
        public const byte FT_X_SERIES_CBUS_CLK6 = 0x0C;
        public const byte FT_X_SERIES_CBUS_BCD_CHARGER = 0x0D;
        public const byte FT_X_SERIES_CBUS_BCD_CHARGER_N = 0x0E;
        public const byte FT_X_SERIES_CBUS_I2C_TXE = 0x0F;
        public const byte FT_X_SERIES_CBUS_I2C_RXF = 0x10;
        public const byte FT_X_SERIES_CBUS_VBUS_SENSE = 0x11;
        public const byte FT_X_SERIES_CBUS_BITBANG_WR = 0x12;
        public const byte FT_X_SERIES_CBUS_BITBANG_RD = 0x13;
        public const byte FT_X_SERIES_CBUS_TIMESTAMP = 0x14;
        public const byte FT_X_SERIES_CBUS_KEEP_AWAKE = 0x15;
    }

    public static class FT_232H_CBUS
    {
        public const byte FT_232H_CBUS_TRISTATE = 0x00;
        public const byte FT_232H_CBUS_TXLED = 0x01;
        public const byte FT_232H_CBUS_RXLED = 0x02;
        public const byte FT_232H_CBUS_TXRXLED = 0x03;
        public const byte FT_232H_CBUS_PWREN = 0x04;
        public const byte FT_232H_CBUS_SLEEP = 0x05;
        public const byte FT_232H_CBUS_DRIVE_0 = 0x06;
        public const byte FT_232H_CBUS_DRIVE_1 = 0x07;
        public const byte FT_232H_CBUS_IOMODE = 0x08;
        public const byte FT_232H_CBUS_TXDEN = 0x09;
        public const byte FT_232H_CBUS_CLK30 = 0x0A;
        public const byte FT_232H_CBUS_CLK15 = 0x0B;
        public const byte FT_232H_CBUS_CLK7_5 = 0x0C;
    }
    
    /// <summary>
    /// Field order and the fixed array sizes define the native layout. The ByValArray attributes
    /// make the marshaller copy fixed blocks of 16 serial bytes and 64 description bytes inline,
    /// rather than pointers.
    /// </summary>
    public struct FT_DEVICE_LIST_INFO_NODE
    {
        public UInt32 Flags; 
        public FT_DEVICE Type; 
        public UInt32 ID; 
        public UInt32 LocId; 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] 
        public byte[] SerialNumber; 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] 
        public byte[] Description; 
        public IntPtr ftHandle;
    }
    
    public static class Xtensions
    {
        /// <summary>
        /// Both are mask tests on Flags. With Flags = 3 both IsOpen and IsHighSpeed return true;
        /// with Flags = 2 only IsHighSpeed does. This class shares its name with the one in
        /// Brivimex.FTDI.Exceptions but lives in the outer namespace.
        /// </summary>
        public static bool IsOpen(this FT_DEVICE_LIST_INFO_NODE @this) => (@this.Flags & FT_FLAGS.FT_FLAGS_OPENED) == FT_FLAGS.FT_FLAGS_OPENED;
        public static bool IsHighSpeed(this FT_DEVICE_LIST_INFO_NODE @this) => (@this.Flags & FT_FLAGS.FT_FLAGS_HISPEED) == FT_FLAGS.FT_FLAGS_HISPEED;
    }
}
