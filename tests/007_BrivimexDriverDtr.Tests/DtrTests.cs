/*
 * Checks that the Dtr driver cuts reader answers out of its device's byte stream, which hands back
 * on reading whatever a test writes. Opening twice counts as one open, Opened and Closed fire once
 * per real change, a serial that is not present never opens, and bytes without both a start and an
 * end byte never yield a frame.
 */
using System.Buffers.Binary;
using Brivimex.Protocol.Dtr.PRP18.PacketData;

namespace Brivimex.Driver.Dtr.Tests;

/// <summary>
/// A reader on the D2XX stand-in's FT232R device "FT232R01", whose written bytes come back on
/// reading: what a test writes there is what the reader sends the driver.
/// </summary>
public class DtrTests
{
    private const byte Start = 0x02, End = 0x03;
    private static readonly byte[] Serial = "FT232R01"u8.ToArray();

    [Fact]
    public void ReaderAnswerIsReadAsAFrameThroughTheDriver()
    {
        using var dtr = new Dtr(Serial);
        var (opened, closed) = (0, 0);
        dtr.Opened += () => opened++;
        dtr.Closed += () => closed++;

        // The second EnsureIsOpen must still return true on an open device without raising Opened
        // again, as the (1, 1) count shows.
        var open = dtr.EnsureIsOpen() && dtr.EnsureIsOpen();
        var answer = new ReaderIDGetResponse { ID = "PRP18-0042" }.ToArray();
        // The bytes before Start and after End must be skipped. The frame keeps both delimiters,
        // so its length is answer.Length + 2 and [1..^1] leaves only the answer.
        dtr.FtdiDevice.Write([0x55, 0x00, Start, .. answer, End, 0x77]);
        var read = dtr.TryReadFrame(out var frame, Start, End);
        var id = frame[1..^1].ProjectAs<ReaderIDGetResponse>().ID;
        var frameLength = frame.Length;
        dtr.Close();

        Assert.True(open);
        Assert.True(read);
        Assert.Equal((answer.Length + 2, "PRP18-0042"), (frameLength, id));
        Assert.Equal((1, 1), (opened, closed));
        Assert.False(dtr.IsOpen);
    }

    [Fact]
    public void FrameWithoutItsEndOrAnAbsentReaderGivesNothing()
    {
        using var absent = new Dtr("FT999999"u8.ToArray());
        using var dtr = new Dtr(Serial);
        var opened = 0;
        absent.Opened += () => opened++;

        var absentOpen = absent.EnsureIsOpen();
        dtr.EnsureIsOpen();
        dtr.FtdiDevice.Write([Start, 0x10, 0x20]);
        // Start with no End after it gives false and an empty frame. The later bytes, which end
        // with End but have no Start, also give false.
        var unfinished = dtr.TryReadFrame(out var frame, Start, End);
        var unfinishedLength = frame.Length;
        dtr.FtdiDevice.Write([0x10, 0x20, End]);
        var unstarted = dtr.TryReadFrame(out _, Start, End);

        Assert.False(absentOpen);
        Assert.Equal(0, opened);
        Assert.False(unfinished);
        Assert.Equal(0, unfinishedLength);
        Assert.False(unstarted);
    }
}
