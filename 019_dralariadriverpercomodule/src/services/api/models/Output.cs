/*
 * Holds the data shapes the module's API returns: verification events, per-resource state
 * snapshots, configuration, and success or failure wrappers. In the record structs, properties
 * initialised from the positional parameters take the place of the generated ones and keep public
 * setters.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.api.models;

public record struct VerifyOutput(
    int Id, 
    int Number, 
    int Dir,
    string UserType,
    string TimeViolation,
    string PlaceViolation,
    string Request,
    string Acm,
    string Card,
    string IdType,
    string Uid,
    string Device,
    string Reply)
{
    public int Id { get; set; } = Id;
    public int Number { get; set; } = Number;
    public int Dir { get; set; } = Dir;
    public string UserType { get; set; } = UserType;
    public string TimeViolation { get; set; } = TimeViolation;
    public string PlaceViolation { get; set; } = PlaceViolation;
    public string Request { get; set; } = Request;
    public string Acm { get; set; } = Acm;
    public string Card { get; set; } = Card;
    public string IdType { get; set; } = IdType;
    public string Uid { get; set; } = Uid;
    public string Device { get; set; } = Device;
    public string Reply { get; set; } = Reply;
}

/// <summary>
/// IsActive defaults to true, so new State("x") describes an active state.
/// </summary>
public record struct State(string Id, bool IsActive = true)
{
    public string Id { get; set; } = Id;
    public bool IsActive { get; set; } = IsActive;
    /// <summary>
    /// Reads the current property values, which can differ from the constructor arguments if a
    /// setter ran later.
    /// </summary>
    public readonly void Deconstruct(out string Id, out bool IsActive)
    {
        Id = this.Id;
        IsActive = this.IsActive;
    }
}

/// <summary>
/// Because of params, callers list zero or more states after Direction; new StateOutput(5, "door",
/// 1, a, b) yields a two-element States array, and none yields an empty array.
/// </summary>
public record struct StateOutput(int ResourceId, string ResourceType, int Direction, params State[] States)
{
    public int ResourceId { get; set; } = ResourceId;
    public string ResourceType { get; set; } = ResourceType;
    public int Direction { get; set; } = Direction;
    public State[] States { get; set; } = States;
}

public record ConfigOutput(
    string BaseUid,
    string Type,
    IDictionary<string, object> Settings,
    IEnumerable<DeviceOutput> InternalConfiguration);

public record struct ApiResult
{
    /// <summary>
    /// new ApiResult(true) gives an empty Message and ErrorCode 0, but default(ApiResult) bypasses
    /// this constructor and leaves Message null.
    /// </summary>
    public ApiResult(bool isOk, string message = "", int errCode = 0) => (IsOK, Message, ErrorCode) = (isOk, message, errCode);
    public bool IsOK { get; init; }
    public string Message { get; init; }
    public int ErrorCode { get; init; }
}

public record struct ApiResult<T>
{
    /// <summary>
    /// Omitting data stores default(T) in Result: null for reference types, zero for numeric types.
    /// </summary>
    public ApiResult(bool isOk, string error = "", int errCode = 0, T data = default!) => (IsOK, Error, ErrorCode, Result) = (isOk, error, errCode, data);
    public bool IsOK { get; init; }
    public string Error { get; init; }
    public int ErrorCode { get; init; }
    public T Result { get; init; }
}
