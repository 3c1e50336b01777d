using System.ComponentModel.DataAnnotations;

namespace dralaria.driver.norrinix2.module.services;

/// <summary>
/// Various variables required by driver to operate with its own stuff
/// </summary>
public record Norrinix2System
{
    /// <summary>
    /// Uid is the primary key, so each connected server has at most one row.
    /// </summary>
    [Required]
    [Key]
    public required string Uid { get; set; }

    /// <summary>
    /// Index of the last processed event; Update overwrites it with whatever value the caller
    /// supplies.
    /// </summary>
    [Required]
    public long LastEventIndex { get; set; }
}
