/*
 * Stores a record that ties a source time-zone string and a device time-zone number to a
 * PercoDevice, under a Guid fixed at construction.
 */
using System.ComponentModel.DataAnnotations;

namespace dralaria.driver.perco.module.services.repository.models;

public record PercoTimeZone
{
    private readonly Guid percoTimeZoneId;

    public Guid PercoTimeZoneId
    {
        get => percoTimeZoneId;
    }

    private string originalTimeZone;
    private int deviceTimeZone;

    /// <summary>
    /// ConcurrencyCheck marks these two properties as concurrency tokens for persistence code that
    /// honours data annotations.
    /// </summary>
    [ConcurrencyCheck] public string OriginalTimeZone
    {
        get => originalTimeZone;
        set => originalTimeZone = value;
    }

    [ConcurrencyCheck] public int DeviceTimeZone
    {
        get => deviceTimeZone;
        set => deviceTimeZone = value;
    }

    private PercoDevice device;

    public PercoDevice Device
    {
        get => device;
        set => device = value;
    }


    /// <summary>
    /// with-expressions use this constructor; it also copies the Id and the Device reference, so an
    /// unchanged copy compares equal to the original.
    /// </summary>
    protected PercoTimeZone(PercoTimeZone original)
    {
        percoTimeZoneId = original.percoTimeZoneId;
        originalTimeZone = original.originalTimeZone;
        deviceTimeZone = original.deviceTimeZone;
        device = original.device;
    }

    public PercoTimeZone()
    {
        // Each new instance gets a random Id, and with no setter only the constructors assign it.
        percoTimeZoneId = Guid.NewGuid();
    }
}
