/*
 * Maps two shapes of BioStar status responses onto SupremaStatus. The V2 form carries numeric ids
 * and a bit-flag door status, while the other carries string fields that are parsed by name.
 * Devices are always listed, and doors only when the door response has rows.
 */
using dralaria.driver.suprema.module.api.models;
using dralaria.driver.suprema.module.api.models.devices;
using dralaria.driver.suprema.module.api.models.doors;
using dralaria.driver.suprema.module.api.models.status;
using dralaria.driver.suprema.module.models;
using dralaria.driver.suprema.module.service;
using dralaria.driver.suprema.module.consts;

namespace dralaria.driver.suprema.module.extensions;

public static class StatusExtensions
{
    public static SupremaStatus ToSupremaStatus(
        this DeviceStatusV2Response deviceResponse,
        DoorStatusV2Response? doorResponse)
    {
        var status = new SupremaStatus();

        // Null rows give an empty device list; a null name becomes "".
        status.Devices.AddRange((deviceResponse.Rows ?? new List<DeviceStatusV2Row>())
            .Select(d => new SupremaDeviceStatus
            {
                Id = d.Device_id,
                Name = d.DevName ?? "",
                Status = d.Status
            }));

        if (doorResponse?.Rows != null)
            status.Doors.AddRange(doorResponse.Rows.Select(mapDoorStatusV2Row));

        return status;
    }

    public static SupremaStatus ToSupremaStatus(
        this DeviceSearchResponse deviceResponse,
        DoorStatusResponse? doorResponse)
    {
        var status = new SupremaStatus();

        status.Devices.AddRange((deviceResponse.DeviceCollection?.Rows ?? new List<DeviceRow>())
            .Select(d => new SupremaDeviceStatus
            {
                Id = d.Id,
                Name = d.Name ?? "",
                Status = d.Status
            }));

        if (doorResponse?.DoorStatusCollection?.Rows != null)
        {
            // An unparseable door id becomes 0. A missing status or alarm is read as "Normal" or
            // "None", and an unrecognised name falls back to the enum default.
            status.Doors.AddRange(doorResponse.DoorStatusCollection.Rows
                .Select(d => new SupremaDoorStatus
                {
                    Id = long.TryParse(d.Door_id?.Id, out var doorId) ? doorId : 0,
                    Status = Enum.TryParse<DoorStatus>(d.Status ?? "Normal", out var doorStatus) ? doorStatus : default,
                    Alarm = Enum.TryParse<DoorAlarms>(d.Alarm ?? "None", out var doorAlarm) ? doorAlarm : default,
                    Opened = Utils.ToBoolValue(d.Opened),
                    Unlocked = Utils.ToBoolValue(d.Unlocked),
                    LastOpenTime = d.Last_open_time ?? ""
                }));
        }

        return status;
    }

    /// <summary>
    /// One flags integer is split by masks: the alarm bits and the mode bits are cast to their
    /// enums, and single bits give Opened and Unlocked. LastOpenTime is left at its default.
    /// </summary>
    private static SupremaDoorStatus mapDoorStatusV2Row(DoorStatusV2Row row)
    {
        var flags = row.Status;

        return new SupremaDoorStatus
        {
            Id = row.Door_id,
            Alarm = (DoorAlarms)(flags & ApiConsts.DOOR_STATUS_ALARM_MASK),
            Status = (DoorStatus)(flags & ApiConsts.DOOR_STATUS_MODE_MASK),
            Opened = (flags & ApiConsts.DOOR_STATUS_BIT_OPENED) != 0,
            Unlocked = (flags & ApiConsts.DOOR_STATUS_BIT_UNLOCKED) != 0
        };
    }
}
