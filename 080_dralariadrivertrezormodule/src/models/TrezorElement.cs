namespace dralaria.driver.trezor.module.models;

/// <summary>
/// Represents an element of a Trezor device.
/// </summary>
/// <param name="Id">The identifier of the element.</param>
public record TrezorElement(string Id)
{
    /// <summary>
    /// Gets or sets the states of the Trezor element.
    /// </summary>
    /// <value>
    /// The states of the Trezor element as a string.
    /// </value>
    public string States { get; set; }
}
