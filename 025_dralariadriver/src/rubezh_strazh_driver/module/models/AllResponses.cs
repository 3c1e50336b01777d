/*
 * Newtonsoft.Json models for replies from the device API, plus ApiException, which carries the
 * HTTP status of a failed call. Properties marked Required.Always make deserialization throw when
 * their key is missing or null, while Required.Default ones may be absent. EventsResponse pairs a
 * cursor string with a batch of events of an IRubezhEvent type, and AuditEvent is the one such
 * type shown here.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace dralaria.driver.rubezh_strazh_driver.module.models;

/// <summary>
/// Keeps the HTTP status code next to the message, so a caller can branch on the code instead of
/// parsing the text.
/// </summary>
public class ApiException : Exception
{
    public System.Net.HttpStatusCode StatusCode { get; private set; }

    /// <summary>
    /// Chains to the full constructor with no inner exception.
    /// </summary>
    public ApiException(string message, System.Net.HttpStatusCode statusCode)
        : this(message, statusCode, null)
    {
    }

    public ApiException(string message, System.Net.HttpStatusCode statusCode, Exception? innerException)
        : base(message, innerException)
    {
        StatusCode = statusCode;
    }
}

public class ExampleResponse
{
    [JsonProperty("user", Required = Required.Always)]
    public User User { get; set; }
    [JsonProperty("token", Required = Required.Always)]
    public string Token { get; set; }
}

public class User
{
    [JsonProperty("login", Required = Required.Always)]
    public string Login { get; set; }
    [JsonProperty("password", Required = Required.Always)]
    public string Password { get; set; }
}

public class GeneralResponse 
{
    [JsonProperty("success", Required = Required.Always)]
    public bool Success { get; set; }
    /// <summary>
    /// Optional; a null Message is left out when the object is serialized.
    /// </summary>
    [JsonProperty("message", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? Message { get; set; }
}

/// <summary>
/// Cursor is required even when Events is empty. Events starts as an empty list, but
/// Required.Always still rejects a JSON null or a missing key.
/// </summary>
public class EventsResponse<T> where T: IRubezhEvent
{
    [JsonProperty("cursor", Required = Required.Always)]
    public string Cursor { get; set; }
    [JsonProperty("events", Required = Required.Always)]
    public ICollection<T> Events { get; set; } = new List<T>();
}

/// <summary>
/// Maps the same three keys as RubezhTimezone; only offset must be present.
/// </summary>
public class TimezonesResponse
{
    [JsonProperty("name", Required = Required.Default)]
    public string? Name { get; set; }
    [JsonProperty("offset", Required = Required.Always)]
    public int Offset { get; set; }
    [JsonProperty("offset_string", Required = Required.Default)]
    public string? OffsetString { get; set; }
}

public class RubezhTimezone
{
    [JsonProperty("name", Required = Required.Default)]
    public string? Name { get; set; }
    [JsonProperty("offset", Required = Required.Always)]
    public int Offset { get; set; }
    [JsonProperty("offset_string", Required = Required.Default)]
    public string? OffsetString { get; set; }
}

public class RubezhCount
{
    [JsonProperty("count", Required = Required.Always)]
    public int Count { get; set; }
}

public class AuditEvent : IRubezhEvent
{
    [JsonProperty("uuid", Required = Required.Always)]
    public string Uuid { get; set; }
    [JsonProperty("reason", Required = Required.Default)]
    public string? Reason { get; set; }
    [JsonProperty("object_type", Required = Required.Default)]
    public string? ObjectType { get; set; }
    [JsonProperty("object_id", Required = Required.Default)]
    public string? ObjectId { get; set; }
    [JsonProperty("object_name", Required = Required.Default)]
    public string? ObjectName { get; set; }
    /// <summary>
    /// Read from the JSON key "tipe"; the property name Type has no effect on which key is matched.
    /// </summary>
    [JsonProperty("tipe", Required = Required.Default)]
    public string? Type { get; set; }
    /// <summary>
    /// Required; if the key is missing, deserializing the whole event fails.
    /// </summary>
    [JsonProperty("timestamp", Required = Required.Always)]
    public long Timestamp { get; set; }
}
