/*
 * Defines the generic settings envelope and the request built on it. SetSettingsMessage<T> pairs a
 * string under "set" with a Settings<T>, which nests its data under a second "settings" key, so it
 * serializes as {"set": ..., "settings": {"settings": data}}.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct Settings<T>
{
    [JsonPropertyName("settings")]
    public T Data { get; set; }

    public Settings(T Data)
    {
        this.Data = Data;
    }

    public readonly void Deconstruct(out T Data)
    {
        Data = this.Data;
    }
}

/// <summary>
/// Wraps one string under the JSON key "prefix" and can serve as T. For example,
/// Settings&lt;Prefix&gt; gives {"settings": {"prefix": ...}}.
/// </summary>
public record struct Prefix
{
    [JsonPropertyName("prefix")]
    public string Value { get; set; }

    public Prefix(string Value)
    {
        this.Value = Value;
    }

    public readonly void Deconstruct(out string Value)
    {
        Value = this.Value;
    }
}

public record struct SetSettingsMessage<T>
{
    [JsonPropertyName("set")]
    public string Set { get; set; }

    [JsonPropertyName("settings")]
    public Settings<T> Settings { get; set; }

    public SetSettingsMessage(string Set, Settings<T> Settings)
    {
        this.Set = Set;
        this.Settings = Settings;
    }

    public readonly void Deconstruct(out string Set, out Settings<T> Settings)
    {
        Set = this.Set;
        Settings = this.Settings;
    }
}
