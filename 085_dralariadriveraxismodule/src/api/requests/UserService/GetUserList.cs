/*
 * GetUserList carries no parameters: its Content is a GetUserListRoot, which serializes to an
 * empty object under "axudb:GetUserList". The reply's "User" array maps to User records, each with
 * its token, name, description and Attribute list.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using MediatR;

namespace dralaria.driver.axis.module.api.requests.UserService;

public record GetUserList : UserRequest
{
    /// <inheritdoc />
    public override object Content => new GetUserListRoot();
}

/// <summary>
/// Has no members, so it serializes as an empty JSON object.
/// </summary>
public record AxudbGetUserList { }

public record GetUserListRoot
{
    [JsonPropertyName("axudb:GetUserList")]
    public AxudbGetUserList axudbGetUserList { get; set; } = new();
}

public record GetUserListResponse
{
    [JsonPropertyName("User")]
    public List<User> Users { get; set; }

    public GetUserListResponse()
    {
        Users = [];
    }
}

public record User
{
    [JsonPropertyName("token")]
    public string token { get; set; } = string.Empty;

    [JsonPropertyName("Name")]
    public string Name { get; set; } = string.Empty;

    [JsonPropertyName("Description")]
    public string Description { get; set; } = string.Empty;

    [JsonPropertyName("Attribute")]
    public List<Attribute> Attributes { get; set; } = [];
}
