namespace dralaria.driver.heart.module.services.repository.models;

/// <summary>
/// Represents a heart card entity in the database
/// </summary>
public record HeartCard
{
    /// <summary>Unique identifier of the card</summary>
    public int Id { get; set; }

    /// <summary>Card number/identifier</summary>
    public required string Card { get; set; } = "";

    /// <summary>Terminal number this card is associated with</summary>
    public int TerminalNumber { get; set; }

    /// <summary>The terminal associated with this card</summary>
    public HeartTerminal? Terminal { get; set; }
}
