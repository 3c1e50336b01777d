/*
 * Immutable value record for a single event: fifteen init-only values set once by the constructor,
 * with value equality across all of them, a debugger view of the generated ToString, and a helper
 * that reads the user id as a nonzero integer.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace dralaria.driver.zkteco.module.services.server.models;

[DebuggerDisplay("{ToString(),nq}")]
public readonly record struct EventRequest
{
    public EventRequest(DateTime Time, string UserId, string CardNumber, string SiteCode, string EventLinkId, int Address, int EventCode, int Direction, string VerifyType, string RecordId, string Mask, string Temperature, string TemperatureUnit, string SerialNumber, string Index)
    {
        this.Time = Time;
        this.UserId = UserId;
        this.CardNumber = CardNumber;
        this.SiteCode = SiteCode;
        this.EventLinkId = EventLinkId;
        this.Address = Address;
        this.EventCode = EventCode;
        this.Direction = Direction;
        this.VerifyType = VerifyType;
        this.RecordId = RecordId;
        this.Mask = Mask;
        this.Temperature = Temperature;
        this.TemperatureUnit = TemperatureUnit;
        this.SerialNumber = SerialNumber;
        this.Index = Index;
    }

    /// <summary>
    /// Apart from Time and the three integers Address, EventCode and Direction, every value stays a
    /// string, including Temperature and Index.
    /// </summary>
    public DateTime Time { get; init; }
    public string UserId { get; init; }
    public string CardNumber { get; init; }
    public string SiteCode { get; init; }
    public string EventLinkId { get; init; }
    public int Address { get; init; }
    public int EventCode { get; init; }
    public int Direction { get; init; }
    public string VerifyType { get; init; }
    public string RecordId { get; init; }
    public string Mask { get; init; }
    public string Temperature { get; init; }
    public string TemperatureUnit { get; init; }
    public string SerialNumber { get; init; }
    public string Index { get; init; }

    [SuppressMessage("ReSharper", "UnusedMethodReturnValue.Global")]
    public bool TryGetUserId(out int id)
    {
        // Fails when UserId is null, empty or not an int, or parses to zero: "0" and "00" both
        // give false with id 0, while "42" gives true with id 42; on a parse failure id is also 0.
        return int.TryParse(UserId, out id) && id != 0;
    }

    /// <summary>
    /// Not marked readonly itself, but the readonly struct makes every member readonly; the grouped
    /// tuples assign all fifteen outputs in constructor order.
    /// </summary>
    public void Deconstruct(out DateTime Time, out string UserId, out string CardNumber, out string SiteCode, out string EventLinkId, out int Address, out int EventCode, out int Direction, out string VerifyType, out string RecordId, out string Mask, out string Temperature, out string TemperatureUnit, out string SerialNumber, out string Index)
    {
        (Time, UserId, CardNumber, SiteCode, EventLinkId) = (this.Time, this.UserId, this.CardNumber, this.SiteCode, this.EventLinkId);
        (Address, EventCode, Direction) = (this.Address, this.EventCode, this.Direction);
        (VerifyType, RecordId, Mask) = (this.VerifyType, this.RecordId, this.Mask);
        (Temperature, TemperatureUnit) = (this.Temperature, this.TemperatureUnit);
        (SerialNumber, Index) = (this.SerialNumber, this.Index);
    }
}
