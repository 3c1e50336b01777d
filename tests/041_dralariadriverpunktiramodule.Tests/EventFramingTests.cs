using System.Net;
using System.Text;
using dralaria.driver.punktir_a.module.api;
using Microsoft.Extensions.Logging.Abstractions;

namespace dralaria.driver.punktir_a.tests;

/// <summary>
/// The event port sends JSON batches behind a 4-byte big-endian length; reads split and join them freely.
/// </summary>
public class EventFramingTests
{
    private static byte[] Frame(int segment)
    {
        var json = Encoding.Latin1.GetBytes($"{{\"doc_type\":\"change\",\"segment\":{segment},\"changes\":[]}}");
        return [.. BitConverter.GetBytes(IPAddress.HostToNetworkOrder(json.Length)), .. json];
    }

    [Fact]
    public void Frames_split_or_joined_across_reads_come_out_whole_and_in_order()
    {
        var converter = PunktirAApi.GetDataConverter(NullLogger.Instance);
        byte[] stream = [.. Frame(1), .. Frame(2), .. Frame(3)];
        var length = Frame(1).Length;
        // The first frame's length alone; the rest of it with half of the second; the rest of the second with two header bytes of the third.
        int[] cuts = [0, 4, length + length / 2, 2 * length + 2, stream.Length];
        var segments = cuts.Zip(cuts.Skip(1)).Select(c => converter.Map(stream[c.First..c.Second]).Select(x => x.SegmentId).ToArray()).ToArray();
        Assert.Equal([[], [1], [2], [3]], segments);
    }

    [Fact]
    public void A_negative_length_is_refused_and_the_next_frame_starts_clean()
    {
        var converter = PunktirAApi.GetDataConverter(NullLogger.Instance);
        Assert.Throws<InvalidDataException>(() => converter.Map([0x80, 0, 0, 0, 1, 2]));
        Assert.Equal(7, Assert.Single(converter.Map(Frame(7))).SegmentId);
    }
}
