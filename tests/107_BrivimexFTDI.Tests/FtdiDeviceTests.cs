/*
 * Tests FtdiDevice against a single FT232R whose written bytes can be read back. The tests cover
 * opening with a configured baud rate, echoing, purging, refused opens, and locating the device by
 * the serial in its EEPROM. Every device is disposed by using at the end of its test, so the
 * shared device is free again for the next test.
 */
using Brivimex.FTDI.Exceptions;

namespace Brivimex.FTDI.Tests;

/// <summary>
/// The D2XX stand-in holds one FT232R device, serial "FT232R01", whose written bytes come back on
/// reading; the tests share it, so they run one at a time.
/// </summary>
[CollectionDefinition(nameof(FtdiDeviceTests), DisableParallelization = true)]
[Collection(nameof(FtdiDeviceTests))]
public class FtdiDeviceTests
{
    /// <summary>
    /// The serial is held as raw bytes because FtdiDevice takes it in that form.
    /// </summary>
    private static readonly byte[] Serial = "FT232R01"u8.ToArray();

    [Fact]
    public void OpenedDeviceIsConfiguredAndReadsBackWhatIsWritten()
    {
        using var device = new FtdiDevice(Serial) { Baudrate = 9600 };

        device.Open();
        device.Write(new byte[] { 0x02, 0x10, 0x20, 0x03 });
        var buffer = new byte[4];
        // TryRead fills the whole 4-byte buffer with the echo, and the TryReadByte that follows
        // returns false because nothing is left.
        var read = device.TryRead(buffer);
        var drained = device.TryReadByte(out _);

        Assert.True(device.IsOpen);
        Assert.Equal((FT_DEVICE.FT_DEVICE_232R, (ushort)0x0403, (ushort)0x6001, "FT232R USB UART"), (device.DeviceType, device.VID, device.PID, device.Description));
        Assert.True(read);
        Assert.Equal(new byte[] { 0x02, 0x10, 0x20, 0x03 }, buffer);
        Assert.False(drained);
    }

    [Fact]
    public void PurgedBytesAreNotRead()
    {
        using var device = new FtdiDevice(Serial);
        device.Open();

        device.Write(new byte[] { 1, 2, 3 });
        // PurgeRX drops the three pending received bytes, so the read that follows finds none.
        device.PurgeRX();

        Assert.False(device.TryReadByte(out _));
    }

    [Fact]
    public void UnknownOrBusyDeviceStaysClosedAndAnInvalidBaudRateThrows()
    {
        using var unknown = new FtdiDevice("FT999999"u8.ToArray());
        using var first = new FtdiDevice(Serial);
        using var second = new FtdiDevice(Serial);
        // A baud rate of 50 is only applied on Open, which throws FtdiInvalidBaudrateException and
        // leaves the device closed.
        using var wrong = new FtdiDevice(Serial) { Baudrate = 50 };

        unknown.Open();
        first.Open();
        // second asks for the serial that first already holds, so it stays closed without
        // throwing.
        second.Open();
        // first is closed before the asserts, so TryOpen at the end succeeds on the freed device.
        first.Close();

        Assert.False(unknown.IsOpen);
        Assert.False(second.IsOpen);
        Assert.Throws<FtdiInvalidBaudrateException>(wrong.Open);
        Assert.False(wrong.IsOpen);
        Assert.True(first.TryOpen());
    }

    [Fact]
    public void DeviceIsFoundByTheSerialInItsEeprom()
    {
        // A search for "FT232R" finds the device whose serial is "FT232R01" and returns its
        // location, while "XX" finds nothing.
        var found = FTD2XX.FT_GetLocationIDBySerialFromEEPROM(0x0403, 0x6001, "FT232R"u8.ToArray(), out var location);
        var missing = FTD2XX.FT_GetLocationIDBySerialFromEEPROM(0x0403, 0x6001, "XX"u8.ToArray(), out _);

        Assert.Equal((FT_STATUS.FT_OK, 0x11u), (found, location));
        Assert.Equal(FT_STATUS.FT_DEVICE_NOT_FOUND, missing);
        Assert.True(FTD2XX.IsAvailable);
    }
}
