/*
 * Decodes a 44-byte time synchronisation record. It holds the current time and the automatic sync
 * time as Unix seconds, the sync hour, an on/off flag, two skipped bytes and a 32-byte NTP server
 * field decoded to text.
 */
using System.IO;
using dralaria.driver.peridect_plus.module.api.models;
using dralaria.driver.peridect_plus.module.utils;
using AutoMapper;

namespace dralaria.driver.peridect_plus.module.map;

public class TimeSyncConverter : ITypeConverter<byte[], TimeSync>
{
    public TimeSync Convert(byte[] source, TimeSync destination, ResolutionContext context)
    {
        using var ms = new MemoryStream(source);
        using var br = new BinaryReader(ms);

        var currDate = ConvertExtension.UnixTimeToDateTime(br.ReadUInt32());
        var autoSyncDate = ConvertExtension.UnixTimeToDateTime(br.ReadUInt32());

        var autoSyncHour = br.ReadByte();
        // Any nonzero byte reads as true.
        var autoSync = br.ReadBoolean();
        br.ReadBytes(2); // others
        var autoSyncNtpAddress = ConvertExtension.StringDecode(br.ReadBytes(32));

        return new TimeSync(currDate, autoSyncDate, autoSyncHour, autoSync, autoSyncNtpAddress);
    }
}
