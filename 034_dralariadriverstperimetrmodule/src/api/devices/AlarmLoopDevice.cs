/*
 * Loop device whose name and channel count come from its protocol id; the constructor builds its
 * channels, each sharing the device's status and name.
 */
using dralaria.driver.st_perimetr.module.api.enums;

namespace dralaria.driver.st_perimetr.module.api.devices;

internal class AlarmLoopDevice : AlarmDevice
{
    internal ushort Id { get; set; }
    internal byte NumberOfChannels;
    internal List<AlarmLoopChannel> Channels;

    public AlarmLoopDevice(ushort number, ushort id, LoopStatusPUI status)
    {
        Number = number;
        Id = id;
        Status = status;
        Name = DeviceId.GetName(Id);
        NumberOfChannels = DeviceChannels.GetChannel(Id);
        Channels = new List<AlarmLoopChannel>();
        // For a VIBRO id the table gives 2, so channels 1 and 2 are made; ids mapped to 0 get an
        // empty list.
        for (byte i = 0; i < NumberOfChannels; i++)
        {
            Channels.Add(new AlarmLoopChannel(status, (byte)(i + 1), Name, this));
        }
    }
}
