/*
 * Data object that acts as both a message and a model; its strings default to empty rather than
 * null.
 */
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.dea_security_fusion.module.impl;

public class ActionMessage : IMessage, IIxrarenModel
{
    //IMessage
    public string Id { get; set; } = string.Empty;
    /// <summary>
    /// DateTime.Now stamps local time at construction, not UTC.
    /// </summary>
    public DateTime WasCreated { get; set; } = DateTime.Now;

    //IIxrarenModel
    public ISettings? Settings { get; set; }
    public Guid ModelUID { get; set; }
    public string FriendlyName { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
}
