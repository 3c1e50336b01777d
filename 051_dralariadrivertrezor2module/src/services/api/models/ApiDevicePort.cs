/*
 * Holds the state of one device port as read from the API JSON. Unlike the device-level flags, the
 * alarm, fault, off, remote-control and cable flags are non-nullable, so a field absent from the
 * JSON becomes false. Signals stays an unparsed string.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.trezor2.module.services.api.models;

public record ApiDevicePort(
    [property: JsonPropertyName("id")]
    int Id,
    [property: JsonPropertyName("description")]
    string Description,
    [property: JsonPropertyName("active")]
    bool Active,
    [property: JsonPropertyName("signals")]
    string Signals,
    [property: JsonPropertyName("alarm")]
    bool Alarm,
    [property: JsonPropertyName("fault")]
    bool Fault,
    [property: JsonPropertyName("off")]
    bool Off,
    [property: JsonPropertyName("rc_active")]
    bool RcActive,
    [property: JsonPropertyName("cable_short_circuit")]
    bool CableShortCircuit,
    [property: JsonPropertyName("cable_break")]
    bool CableBreak);
