using System.Text;
using dralaria.driver.trezor.module.models;
using dralaria.driver.trezor.module.services;
using Xunit;

namespace dralaria.driver.trezor.module.tests;

public class ProtocolTests
{
    [Fact]
    public void Requests_carry_their_byte_sum_and_a_carriage_return()
    {
        var converter = new TrezorConverter();
        string frame(object request) => Encoding.ASCII.GetString(converter.Map(request.ToString()!));
        Assert.Equal("$0A040E\r", frame(new RequestState(10)));
        // The sum wraps at a byte: FF + 64 gives 63.
        Assert.Equal("$FF6463\r", frame(new RequestSensorType(0xFF)));
        Assert.Equal("$00010203\r", frame(new RequestSetBaudRate(BaudRate.baud_19200)));
        Assert.Equal("&0401", converter.Map(Encoding.ASCII.GetBytes("&0401")));
    }

    [Fact]
    public void Answers_are_read_as_hex_pairs_after_their_prefix()
    {
        Assert.Equal([0x64, 0x2B, 0x8F], TrezorApi.GetData("&642B8F\r"));
        // A pair that is not hex reads as zero.
        Assert.Equal([0x04, 0x00], TrezorApi.GetData("&04ZZ\r"));

        // The sensor type gives the channel count, one channel for a type the driver does not know.
        Assert.Equal((SensorTypes.B04, 4), read(new RequestSensorType(3).GetResponse([0x2B])));
        Assert.Equal((SensorTypes.R, 2), read(new RequestSensorType(3).GetResponse([0x4C])));
        Assert.Single(new RequestSensorType(3).GetResponse([0x99]).ChannelsCountAndEnables);

        // A state answer holds one flag byte per channel.
        var states = new RequestState(2).GetResponse([0x00, 0x21]);
        Assert.Equal(2, states.Address);
        Assert.Equal([new ChannelState(0, State.Normal), new ChannelState(1, State.Alarm | State.ShortCircuit)], states.States.ToArray());
        static (SensorTypes, int) read(ResponseSensorTypeWithChannels r) => (r.SensorType, r.ChannelsCountAndEnables.Length);
    }
}
