/*
 * Decodes the device's binary status record into a PeridectState by reading fields in strict
 * sequence with a little-endian BinaryReader. Skipped blocks are read and discarded only to keep
 * later offsets aligned, so changing any read's size shifts every field after it. Flag words are
 * split into ErrorState, LcpErrorState and LcpStatus objects by the private helpers. Bit blocks
 * are kept as BitArray, where bit i is bit i%8 of byte i/8.
 */
using System;
using System.Collections;
using System.IO;
using dralaria.driver.peridect_plus.module.api.models;
using dralaria.driver.peridect_plus.module.utils;
using AutoMapper;

namespace dralaria.driver.peridect_plus.module.map;

public class StateConverter : ITypeConverter<byte[], PeridectState>
{
    public PeridectState Convert(byte[] source, PeridectState destination, ResolutionContext context)
    {
        using var ms = new MemoryStream(source);
        using var br = new BinaryReader(ms);

        var readedStart = br.ReadUInt16();
        var readedEnd = br.ReadUInt16();

        // Seconds are read first, and the second word is then taken as microseconds: 250000 adds
        // 250 ms.
        var date = ConvertExtension.UnixTimeToDateTime(br.ReadUInt32())
            + TimeSpan.FromMilliseconds(br.ReadUInt32() / 1000d);

        var currentMode = (consts.DeviceMode)br.ReadByte();
        br.ReadByte(); // unused

        var batteryVoltage = br.ReadUInt16();
        var externalPowerSupplyVoltage = br.ReadBytes(1000);

        br.ReadBytes(24); //other data

        var errorArray = new BitArray(br.ReadBytes(128));
        var arreningArray = new BitArray(br.ReadBytes(128));
        var alarmArray = new BitArray(br.ReadBytes(128));

        br.ReadBytes(48); // other data

        var self = new BitArray(br.ReadBytes(4));
        var main = new BitArray(br.ReadBytes(4));

        br.ReadBytes(4); // unused

        var error = createErrorState(br.ReadUInt32());

        br.ReadBytes(8); // other data

        var segmentErrorArray = new BitArray(br.ReadBytes(16));
        var segmentArmArray = new BitArray(br.ReadBytes(8));

        // Array elements are evaluated left to right, so the first byte read becomes lcpStatus[0].
        var lcpStatus = new[] { createLcpStatus(br.ReadByte()), createLcpStatus(br.ReadByte()) };
        var lcpErrors = new[] { br.ReadUInt16(), br.ReadUInt16() };

        br.ReadBytes(2); // unused

        var eventLog = new BitArray(br.ReadBytes(32));

        var version = ConvertExtension.StringDecode(br.ReadBytes(80));

        var loopErrorArray = new BitArray(br.ReadBytes(16));
        var loopArmArray = new BitArray(br.ReadBytes(16));
        var loopAlarmArray = new BitArray(br.ReadBytes(16));

        return new PeridectState(readedStart, readedEnd, date, currentMode, batteryVoltage, externalPowerSupplyVoltage,
            errorArray, arreningArray, alarmArray,
            self, main, error,
            segmentErrorArray, segmentArmArray, lcpStatus, lcpErrors, eventLog, version,
            loopErrorArray, loopArmArray, loopAlarmArray);
    }

    /// <summary>
    /// Bits 2 through 8 give the seven flags. Both LCP entries read the same word, the second
    /// shifted right by one, so LCP 0 uses bits 0, 9, 11 and 13 and LCP 1 uses bits 1, 10, 12 and
    /// 14.
    /// </summary>
    private ErrorState createErrorState(uint state)
    {
        return new ErrorState((state & 4) != 0,
            (state & 8) != 0, (state & 16) != 0, (state & 32) != 0,
            (state & 64) != 0, (state & 128) != 0, (state & 256) != 0,
            new[] { createLcpErrorState(state), createLcpErrorState(state >> 1) });
    }

    private LcpErrorState createLcpErrorState(uint state)
    {
        return new LcpErrorState((state & 1) != 0, (state & 512) != 0, (state & 2048) != 0, (state & 8192) != 0);
    }

    /// <summary>
    /// Only the top three bits count: 0xA0 gives true, false, true.
    /// </summary>
    private LcpStatus createLcpStatus(uint state)
    {
        return new LcpStatus((state & 128) != 0, (state & 64) != 0, (state & 32) != 0);
    }
}
