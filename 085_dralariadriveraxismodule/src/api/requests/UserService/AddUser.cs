/*
 * Builds the add-users request: the private constructor forces callers through the two Create
 * factories, which store the users that Content then passes to AddUserRoot. Attribute models one
 * Name/Value pair with its JSON keys and has helpers for first and last names. AxudbAddUser
 * carries a user list under the JSON key "User".
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using MediatR;

namespace dralaria.driver.axis.module.api.requests.UserService;

public record AddUser: UserRequest
{
    private AddUser() { }

    private List<AddUserData> _users = new List<AddUserData>();
            
    /// <summary>
    /// Stores the caller's list by reference, so later changes to that list also change this
    /// request's content.
    /// </summary>
    public static AddUser Create(List<AddUserData> users)
    {
        return new AddUser()
        {
            _users = users
        };
    }
            
    public static AddUser Create(AddUserData user)
    {
        return new AddUser()
        {
            _users = new List<AddUserData>{user}
        };
    }

    /// <inheritdoc />
    public override object Content => new AddUserRoot(_users);
}

#region AddUser models

public class Attribute
{
    /// <summary>
    /// These helpers fix Name to the attribute's kind and leave type empty.
    /// </summary>
    public static Attribute CreateFirstNameAttribute(string firstName)
    {
        return new Attribute()
        {
            Name = "FirstName",
            Value = firstName,
            type = string.Empty
        };
    }

    public static Attribute CreateLastNameAttribute(string lastName)
    {
        return new Attribute()
        {
            Name = "LastName",
            Value = lastName,
            type = string.Empty
        };
    }

    [JsonPropertyName("type")]
    public string type { get; set; } = string.Empty;

    [JsonPropertyName("Name")]
    public string Name { get; set; } = string.Empty;

    [JsonPropertyName("Value")]
    public string Value { get; set; } = string.Empty;
}

public record AxudbAddUser
{
   public AxudbAddUser(List<AddUserData> users)
        {
            Users = users;
        }

        /// <summary>
        /// Without arguments, Users stays an empty list rather than null.
        /// </summary>
        public AxudbAddUser() { }

        [JsonPropertyName("User")]
        public List<AddUserData> Users { get; set; } = new List<AddUserData>();
}

#endregion
