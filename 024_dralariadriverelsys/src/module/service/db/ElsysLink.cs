/*
 * Base record for the link entities, which pair a string inner id with an integer outer id for one
 * device. The four derived records add no members and differ only in their type.
 */
using System;

namespace dralaria.driver.elsys.module.service.db;

public abstract record ElsysLink : IElsysLink
{
    public Guid Id { get; set; }
    public string InnerId { get; set; }
    public int OuterId { get; set; }

    public Guid DeviceId { get; set; }
    public ElsysDevice? Device { get; set; }

    /// <summary>
    /// Starting InnerId as an empty string keeps it non-null for the non-nullable property.
    /// </summary>
    protected ElsysLink() => InnerId = string.Empty;

    /// <summary>
    /// A record's with-expression uses this copy constructor, and it copies the Device reference
    /// rather than the device itself.
    /// </summary>
    protected ElsysLink(ElsysLink original)
    {
        Id = original.Id;
        InnerId = original.InnerId;
        OuterId = original.OuterId;
        DeviceId = original.DeviceId;
        Device = original.Device;
    }
}

public record ElsysCardLink : ElsysLink;

public record ElsysAccessLevelLink : ElsysLink;

public record ElsysTimeBlockLink : ElsysLink;

public record ElsysHolidayLink : ElsysLink;
