using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.UserService;

/// <summary>
///     Represents the data of an existing user to update
/// </summary>
public record UpdateUserData
{
    private string _token;
    private string _name;
    private string _description;
    private List<Attribute> _attributes;


    /// <summary>
    ///     Default constructor
    /// </summary>
    public UpdateUserData()
    {
        // The token identifies the existing user on the device; it is left empty here and must be
        // set before an update is sent.
        _token = string.Empty;
        _name = string.Empty;
        _description = string.Empty;
        _attributes = new();
    }


    /// <summary>
    ///     Creates a new update user data, with pre-defined token, name and attributes
    /// </summary>
    public static UpdateUserData Create(string token, string name, List<Attribute> attributes, string description = "")
    {
        // The caller's attribute list is stored as the same instance, not a copy.
        return new()
        {
            token = token,
            Name = name,
            Description = description,
            Attributes = attributes,
        };
    }

    /// <summary>
    ///     Creates a new update user data, with pre-defined token and name, and first and last name attributes
    /// </summary>
    public static UpdateUserData Create(string token, string name, string firstName = "", string lastName = "", string description = "")
    {
        // Both name attributes are always added, even when empty, so blank values are sent for
        // first and last name.
        return new()
        {
            token = token,
            Name = name,
            Description = description,
            Attributes =
            [
                Attribute.CreateFirstNameAttribute(firstName),
                Attribute.CreateLastNameAttribute(lastName),
            ],
        };
    }


    /// <summary>The token of the user</summary>
    [JsonPropertyName("token")]
    public string token { get => _token; set => _token = value; }

    /// <summary>The name of the user</summary>
    [JsonPropertyName("Name")]
    public string Name { get => _name; set => _name = value; }

    /// <summary>The description of the user</summary>
    [JsonPropertyName("Description")]
    public string Description { get => _description; set => _description = value; }

    /// <summary>A list of user attributes</summary>
    [JsonPropertyName("Attribute")]
    public List<Attribute> Attributes { get => _attributes; set => _attributes = value; }
}
