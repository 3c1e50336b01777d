using System.Text.Json.Serialization;

namespace dralaria.driver.hikvision.module.models;

/// <summary>
/// Represents a single keypad
/// </summary>
/// <param name="Id">Keypad index</param>
/// <param name="Seq">Connection status</param>
/// <param name="Name">The name of the keypad</param>
/// <param name="Status">Online status</param>
/// <param name="TamperEvident">Tamper</param>
/// <param name="KeypadAttrib">Connection method</param>
/// <param name="Charge">Whether or not the keypad is charging</param>
/// <param name="Signal">Signal strength</param>
/// <param name="Address">Device address</param>
/// <param name="Model">Device model</param>
/// <returns>
/// A new instance of <see cref="Keypad"/>
/// </returns>
public record Keypad(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("seq")] string Seq,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("status")] string Status,
    [property: JsonPropertyName("tamperEvident")] bool TamperEvident,
    [property: JsonPropertyName("keypadAttrib")] string KeypadAttrib,
    [property: JsonPropertyName("charge")] string Charge,
    [property: JsonPropertyName("signal")] int Signal,
    [property: JsonPropertyName("address")] int Address,
    [property: JsonPropertyName("model")] string Model
);

/// <summary>
/// A wrapper around <see cref="Keypad"/>
/// </summary>
/// <param name="Keypad">An instance of <see cref="Keypad"/></param>
/// <returns>
/// A new instance of <see cref="KeypadWrapper"/>
/// </returns>
public record KeypadWrapper(
    [property: JsonPropertyName("Keypad")] Keypad Keypad
);
