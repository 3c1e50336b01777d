/*
 * Database entity for one device under a controller, identified by its own Guid and by a numeric
 * device id. It owns the four collections of card, access-level, time-block and holiday links tied
 * to that device.
 */
using System;
using System.Collections.Generic;

namespace dralaria.driver.elsys.module.service.db;

public record ElsysDevice
{
    public Guid Id { get; set; }

    public Guid ControllerId { get; set; }

    public int DeviceId { get; set; }

    public ElsysController? Controller { get; set; }

    /// <summary>
    /// The collections are get-only and start empty, so they are never null, but they can only be
    /// filled, never replaced.
    /// </summary>
    public ICollection<ElsysTimeBlockLink> TimeBlockLinks { get; } = new List<ElsysTimeBlockLink>();
    public ICollection<ElsysAccessLevelLink> AccessLevelLinks { get; } = new List<ElsysAccessLevelLink>();
    public ICollection<ElsysCardLink> CardLinks { get; } = new List<ElsysCardLink>();
    public ICollection<ElsysHolidayLink> HolidayLinks { get; } = new List<ElsysHolidayLink>();

    /// <summary>
    /// Id is not set here and stays Guid.Empty until something assigns it, and Controller stays
    /// null until it is loaded or set.
    /// </summary>
    public ElsysDevice(Guid controllerId, int deviceId)
    {
        ControllerId = controllerId;
        DeviceId = deviceId;
    }
}
