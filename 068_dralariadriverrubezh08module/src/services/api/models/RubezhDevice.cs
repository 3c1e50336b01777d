/*
 * Device record holding a serial number, the last event number and three collections of person,
 * access-level and timezone links. A device made with the public constructor starts with empty
 * lists.
 */
using System.Diagnostics.CodeAnalysis;

namespace dralaria.driver.rubezh_08.module.services.api.models;

public record RubezhDevice
{
    public required ushort SerialNumber { get; set; }
    public ushort LastEvent { get; set; } = 0;
    public ICollection<RubezhPersonLink> People { get; }
    public ICollection<RubezhAccessLevelLink> AccessLevels { get; }
    public ICollection<RubezhTimezoneLink> Timezones { get; }

    /// <summary>
    /// This record copy constructor, used by with-expressions, assigns the original's collection
    /// references, so a copy and its original share the same link lists.
    /// </summary>
    [SetsRequiredMembers]
    protected RubezhDevice(RubezhDevice original)
    {
        SerialNumber = original.SerialNumber;
        LastEvent = original.LastEvent;
        People = original.People;
        AccessLevels = original.AccessLevels;
        Timezones = original.Timezones;
    }

    public RubezhDevice()
    {
        People = new List<RubezhPersonLink>();
        AccessLevels = new List<RubezhAccessLevelLink>();
        Timezones = new List<RubezhTimezoneLink>();
    }
}
