using dralaria.driver.elsys.module.service.db.repositories;

namespace dralaria.driver.elsys.module.service.db;

/// <summary>
/// Represents an Elsys controller.
/// </summary>
public record ElsysController
{
    /// <summary>
    /// Gets or sets the ID of the controller.
    /// </summary>
    public Guid   Id        { get; set; }
    /// <summary>
    /// Gets or sets the IP address of the controller.
    /// </summary>
    public required string IpAddress { get; set; }
    /// <summary>
    /// Gets the collection of devices associated with the controller.
    /// </summary>
    public ICollection<ElsysDevice> Devices { get; } = [];
}

/// <summary>
/// Represents a repository transaction.
/// </summary>
public readonly record struct RepositoryTransaction(Guid TransactionId);
