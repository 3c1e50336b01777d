/*
 * Describes one communication module as a JSON record: an unsigned address, a line address, a
 * connection value, two loop values and sixteen relay values, all stored as plain numbers. Each
 * property is seeded from the positional parameter of the same name and carries a snake_case key,
 * so System.Text.Json reads and writes the record under those keys.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.punktir_a.module.models;

/// <summary>
///     Класс представляет коммуникационный модуль
/// </summary>
public record JRelayModule(
    uint IpAddr,
    int LineAddr,
    int Connect,
    int Loop1,
    int Loop2,
    int Relay1,
    int Relay2,
    int Relay3,
    int Relay4,
    int Relay5,
    int Relay6,
    int Relay7,
    int Relay8,
    int Relay9,
    int Relay10,
    int Relay11,
    int Relay12,
    int Relay13,
    int Relay14,
    int Relay15,
    int Relay16)
{
    /// <summary>
    /// A uint covers 0 through 4294967295, so a value with the top bit set stays positive here,
    /// while every other field of the record is a signed int.
    /// </summary>
    [JsonPropertyName("ip_addr")]
    public uint IpAddr { get; init; } = IpAddr;

    /// <summary>
    /// Declaring each property by hand, instead of letting the record generate it, is what lets the
    /// JsonPropertyName attribute sit on it; init keeps it settable only at construction or in a
    /// with expression.
    /// </summary>
    [JsonPropertyName("line_addr")]
    public int LineAddr { get; init; } = LineAddr;

    [JsonPropertyName("connect")]
    public int Connect { get; init; } = Connect;

    [JsonPropertyName("loop1")]
    public int Loop1 { get; init; } = Loop1;

    [JsonPropertyName("loop2")]
    public int Loop2 { get; init; } = Loop2;

    /// <summary>
    /// Relay1 through Relay16 map one to one onto keys relay1 through relay16, so adding or
    /// dropping a relay means changing both the parameter list and its property.
    /// </summary>
    [JsonPropertyName("relay1")]
    public int Relay1 { get; init; } = Relay1;

    [JsonPropertyName("relay2")]
    public int Relay2 { get; init; } = Relay2;

    [JsonPropertyName("relay3")]
    public int Relay3 { get; init; } = Relay3;

    [JsonPropertyName("relay4")]
    public int Relay4 { get; init; } = Relay4;

    [JsonPropertyName("relay5")]
    public int Relay5 { get; init; } = Relay5;

    [JsonPropertyName("relay6")]
    public int Relay6 { get; init; } = Relay6;

    [JsonPropertyName("relay7")]
    public int Relay7 { get; init; } = Relay7;

    [JsonPropertyName("relay8")]
    public int Relay8 { get; init; } = Relay8;

    [JsonPropertyName("relay9")]
    public int Relay9 { get; init; } = Relay9;

    [JsonPropertyName("relay10")]
    public int Relay10 { get; init; } = Relay10;

    [JsonPropertyName("relay11")]
    public int Relay11 { get; init; } = Relay11;

    [JsonPropertyName("relay12")]
    public int Relay12 { get; init; } = Relay12;

    [JsonPropertyName("relay13")]
    public int Relay13 { get; init; } = Relay13;

    [JsonPropertyName("relay14")]
    public int Relay14 { get; init; } = Relay14;

    [JsonPropertyName("relay15")]
    public int Relay15 { get; init; } = Relay15;

    [JsonPropertyName("relay16")]
    public int Relay16 { get; init; } = Relay16;
}
