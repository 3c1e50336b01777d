using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.UserService;

/// <summary>
///     Represents the data of a new user
/// </summary>
public record AddUserData
{
    private string _name;
    private string _description;
    private List<Attribute> _attributes;

    /// <summary>
    ///     Default Constructor
    /// </summary>
    public AddUserData()
        : base()
    {
        // Defaults to empty strings and an empty list, so a bare instance serialises without null
        // fields.
        _name = string.Empty;
        _description = string.Empty;
        _attributes = new();
    }

    /// <summary>
    ///     Creates a new add user data
    /// </summary>
    public static AddUserData Create(string name, List<Attribute> attributes, string description = "")
    {
        // The caller's attribute list is stored as the same instance, so later changes to it show
        // up in the request.
        return new()
        {
            Name = name,
            Description = description,
            Attributes = attributes,
        };
    }

    /// <summary>
    ///     Creates a new adduserdata, using the UID as the name
    /// </summary>
    public static AddUserData Create(string uid, string firstName = "", string lastName = "", string description = "")
    {
        // The uid becomes Name; first and last name attributes are always added, even when they
        // are empty strings.
        return new()
        {
            Name = uid,
            Description = description,
            Attributes =
            [
                Attribute.CreateFirstNameAttribute(firstName),
                Attribute.CreateLastNameAttribute(lastName),
            ],
        };
    }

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
