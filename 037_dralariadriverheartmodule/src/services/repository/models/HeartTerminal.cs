namespace dralaria.driver.heart.module.services.repository.models;

/// <summary>
/// Represents a heart terminal entity in the database
/// </summary>
public record HeartTerminal
{
    /// <summary>Terminal number/identifier</summary>
    public int TerminalNumber { get; set; }

    /// <summary>Collection of cards associated with this terminal</summary>
    public List<HeartCard>? Cards { get; set; }
}
