using dralaria.driver.st_perimetr.module.api.devices;
using dralaria.driver.st_perimetr.module.api.enums;
using dralaria.driver.st_perimetr.module.api.protocol;
using PuiPanel;

namespace dralaria.driver.st_perimetr.module.tests;

public class ProtocolTests
{
    [Fact]
    public void Requests_are_framed_with_their_length_command_and_crc()
    {
        var frame = new CmdProtectOnOff(0xFF, 0x0102, 2, true).ToCommandByteArray();
        Assert.Equal([0x10, 0xFF, 0x00, 0x0C, 0x80, 0x0A, 0x01, 0x02, 0x02, 0x01], frame[..10]);
        // The table-driven CRC is the reflected polynomial A6BC, sent inverted low byte first.
        var crc = Panel.Crc(frame.AsSpan(0, frame.Length - 2));
        Assert.Equal([(byte)crc, (byte)(crc >> 8)], frame[^2..]);
        Assert.True(Package.CheckCRC16(frame));
        // Only the last four digits of the password go out, one per byte.
        Assert.Equal([1, 3, 4, 5, 6], new CmdSetFullAccess(0xFF, true, "123456").ToCommandByteArray()[6..11]);
    }

    [Fact]
    public void Answers_are_refused_with_a_wrong_crc_or_cut_short()
    {
        var answer = Panel.Frame(1, 0x8002, [1]);
        var response = new CmdSetFullAccess(0xFF, true, "1").GetResponse(answer.ToArray());
        Assert.NotNull(response);
        Assert.True(response.State);
        // Noise before the frame and bytes after it leave a valid frame accepted.
        Assert.NotNull(new CmdSetFullAccess(0xFF, true, "1").GetResponse([0x00, .. answer, 0x00]));
        answer[6] ^= 0xFF;
        Assert.Null(new CmdSetFullAccess(0xFF, true, "1").GetResponse(answer));
        Assert.Null(new CmdGetStatus(0xFF).GetResponse([0x10, 0x01, 0x00]));
    }

    [Fact]
    public void The_status_gives_loops_by_type_and_the_archive_its_record()
    {
        var panel = new Panel(1, "1");
        panel.Add(5, "DV");
        panel.Add(6, "VIBRO");
        var status = new CmdGetStatus(0xFF).GetResponse(panel.Answer(new CmdGetStatus(0xFF).ToCommandByteArray())!)!;
        Assert.IsType<AlarmLoopDeviceSegment>(status.ListAlarmLoops[0]);
        var vibro = Assert.IsType<AlarmLoopDevice>(status.ListAlarmLoops[1]);
        Assert.Equal(("VIBRO", 2), (vibro.Name, vibro.Channels.Count));

        panel.Log(22, 6, -2);
        var request = new CmdGetMessageArchive(0xFF, 0xFFFF);
        var record = request.GetResponse(panel.Answer(request.ToCommandByteArray())!)!;
        Assert.Equal((MessagePUICode.ALARM, (ushort)6, (short)-2), (record.Message, record.NumberOfAlarmLoop, record.NumberChannel));
        Assert.Equal(DateTime.Now.Date, record.DateTime.Date);
        // A record with neither loop nor channel takes its loop from the first device number.
        panel.Log(2);
        Assert.Equal(MessagePUICode.FULL_ACCESS_ON, request.GetResponse(panel.Answer(request.ToCommandByteArray())!)!.Message);
        // Nothing left: an empty record.
        Assert.Equal(MessagePUICode.NO_MESSAGE, request.GetResponse(panel.Answer(request.ToCommandByteArray())!)!.Message);
    }

    [Fact]
    public void The_channel_range_moves_one_away_from_zero()
    {
        var panel = new Panel(1, "1");
        panel.Add(3, "DV");
        var request = new CmdChannelCountParametersRead(0xFF, 3);
        var range = request.GetResponse();
        Assert.True(range.Parse(panel.Answer(request.ToCommandByteArray())!));
        Assert.Equal(((sbyte)-3, (sbyte)3), (range.StartNumberChannel, range.EndNumberChannel));
        // An unknown loop gets no answer from the panel.
        Assert.Null(panel.Answer(new CmdChannelCountParametersRead(0xFF, 9).ToCommandByteArray()));
    }
}
