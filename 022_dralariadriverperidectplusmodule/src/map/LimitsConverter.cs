/*
 * Decodes a fixed little-endian limits record of 68 bytes. It holds a 4-byte enable marker, 12
 * skipped bytes and two 32-bit bounds, then road, segment and loop blocks. Each block is a 16-bit
 * value, 6 skipped bytes and a bitmask of 8, 8 or 4 bytes.
 */
using System.Collections;
using System.IO;
using dralaria.driver.peridect_plus.module.api.models;
using AutoMapper;

namespace dralaria.driver.peridect_plus.module.map;

public class LimitsConverter : ITypeConverter<byte[], Limits>
{
    public Limits Convert(byte[] source, Limits destination, ResolutionContext context)
    {
        using var ms = new MemoryStream(source);
        using var br = new BinaryReader(ms);

        // Enabled only when the word matches this exact pattern; any other value reads as
        // disabled.
        var enable = br.ReadUInt32() == 0x5A5A5A5A;

        br.ReadBytes(12);

        var start = br.ReadUInt32();
        var end = br.ReadUInt32();

        var road = br.ReadUInt16();
        br.ReadBytes(6);
        var roadUnused = new BitArray(br.ReadBytes(8));

        var segment = br.ReadUInt16();
        br.ReadBytes(6);
        var segmentUnused = new BitArray(br.ReadBytes(8));

        var loop = br.ReadUInt16();
        br.ReadBytes(6);
        var loopUnused = new BitArray(br.ReadBytes(4));

        return new Limits(enable, start, end, road, roadUnused, segment, segmentUnused, loop, loopUnused);
    }
}
