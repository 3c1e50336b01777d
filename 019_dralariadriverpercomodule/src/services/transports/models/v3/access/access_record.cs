/*
 * Record structs that map snake_case JSON payloads for time criteria and users, bound through
 * System.Text.Json attributes. Request messages carry a verb string under "set" or "get" beside
 * the payload. Results pair an answer with the stored criterion, which has an "id" and no
 * "start_day", unlike the request shape.
 */
namespace dralaria.driver.perco.module.services.transports.models.v3.access;

using System.Text.Json.Serialization;

/// <summary>
/// StartDay is optional. Under default serializer options, a null value is still written as
/// "start_day": null.
/// </summary>
public record struct TimeCriteryReq(
    [property: JsonPropertyName("type")] int Type,
    [property: JsonPropertyName("number")] int Number,
    [property: JsonPropertyName("selector")] int Selector,
    [property: JsonPropertyName("time_number")] int TimeNumber,
    [property: JsonPropertyName("start_day")] uint? StartDay = null)
{
}

public record struct TimeCritery(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("type")] int Type,
    [property: JsonPropertyName("number")] int Number,
    [property: JsonPropertyName("selector")] int Selector,
    [property: JsonPropertyName("time_number")] int TimeNumber)
{
}

public record struct TimeCriteryMessage(
    [property: JsonPropertyName("set")] string Set,
    [property: JsonPropertyName("time_critery")] TimeCriteryReq TimeCritery)
{
}

/// <summary>
/// TimeCritery is typed object, so it serializes by its runtime type. Left at its default, it
/// serializes as null under default options.
/// </summary>
public record struct TimeCriteryDelete(
    [property: JsonPropertyName("set")] string Set,
    [property: JsonPropertyName("time_critery")] object TimeCritery = null!)
{
}

public record struct TimeCriteryAnswer(
    [property: JsonPropertyName("time_critery")] string TimeCritery)
{
}

/// <summary>
/// Answer's own "time_critery" is a plain string, while the sibling field holds the full criterion
/// record.
/// </summary>
public record struct TimeCriteryResult(
    [property: JsonPropertyName("answer")] TimeCriteryAnswer Answer,
    [property: JsonPropertyName("time_critery")] TimeCritery TimeCritery)
{
}

public record struct User(
    [property: JsonPropertyName("acct")] string Acct,
    [property: JsonPropertyName("name")] string Name)
{
}

/// <summary>
/// Wraps one account string under the same "acct" key that User uses.
/// </summary>
public record struct Acct(
    [property: JsonPropertyName("acct")] string Value)
{
}

public record struct UserGetMessage(
    [property: JsonPropertyName("get")] string Get,
    [property: JsonPropertyName("user")] User User)
{
}

public record struct UserCount(
    [property: JsonPropertyName("value")] int Value)
{
}
