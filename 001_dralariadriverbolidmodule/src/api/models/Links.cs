/*
 * Link records tie a string inner id to an int outer id for one Bolid device, in person and
 * access-level variants.
 */
namespace dralaria.driver.bolid.module.api.models;

using dralaria.driver.bolid.module.api.interfaces;
using System;

public abstract record BolidLink : IContextLink<string, int>
{
    public string InnerId { get; set; }=string.Empty;
    public int OuterId { get; set; }
    public Guid BolidDeviceId { get; set; }
}

public record BolidPersonLink : BolidLink
{
    /// <summary>
    /// null! only silences nullable warnings; the value stays null until assigned.
    /// </summary>
    public BolidDevice BolidDevice { get; set; }=null!;
}

public record BolidAccessLevelLink : BolidLink
{
    public BolidDevice BolidDevice { get; set; }=null!;
}
