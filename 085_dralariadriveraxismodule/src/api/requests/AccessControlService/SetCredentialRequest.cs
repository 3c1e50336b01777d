/*
 * Builds an access-control request that adds credentials and defines the credential data it
 * carries. AddCredential keeps a list of AddCredentialData and passes it to
 * AddCredentialRoot.Create on each read of Content. AddCredentialData.Create turns a user token,
 * id data, access-profile tokens, an enabled flag and optional validity bounds into string-based
 * fields. It adds one CredentialAccessProfile per profile token.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.AccessControlService;

public record AddCredential : AccessControlRequest
{
    private List<AddCredentialData> _credentials = [];

    private AddCredential()
    {

    }

    /// <summary>
    /// Keeps the caller's list itself, so later edits to it reach Content.
    /// </summary>
    public static AddCredential Create(List<AddCredentialData> credentials)
    { return new() { _credentials = credentials }; }

    public static AddCredential Create(AddCredentialData credential)
    { return new() { _credentials = [ credential ] }; }

    public override object Content => AddCredentialRoot.Create(_credentials);
}

public record AddCredentialData
{
    private string _userToken;
    private string _description;
    private string _validFrom;
    private string _validTo;
    private bool _enabled;
    private string _status;
    private List<IdDatum> _idDatas;
    private List<object> _attributes;
    private List<object> _authenticationProfiles;
    private List<CredentialAccessProfile> _credentialAccessProfiles;

    public AddCredentialData()
    {
        _userToken = string.Empty;
        _description = string.Empty;
        _validFrom = string.Empty;
        _validTo = string.Empty;
        // A new record starts enabled with status text Enabled; Create keeps these two in step for
        // either flag value.
        _enabled = true;
        _status = "Enabled";
        _idDatas = [ ];
        _attributes = [];
        _authenticationProfiles = [];
        _credentialAccessProfiles = [];
    }

    /// <summary>
    /// accessProfileTokens must not be null, since the foreach would throw; an empty list yields no
    /// CredentialAccessProfile entries, and idData is stored as given.
    /// </summary>
    public static AddCredentialData Create(string userToken, List<IdDatum> idData, List<string> accessProfileTokens, bool enabled, DateTime? validFrom, DateTime? validTo)
    {
        var addCrededentialData = new AddCredentialData()
        {
            UserToken = userToken,
            IdDatas = idData,
            Enabled = enabled,
            Status = enabled ? "Enabled" : "Disabled",
            CredentialAccessProfiles = new(),
        };

        // A missing bound becomes an empty string; a present one is written to the second with a
        // literal T between date and time and no offset or fraction.
        addCrededentialData.ValidFrom = validFrom.HasValue ? validFrom.Value.ToString("yyyy-MM-ddTHH:mm:ss") : string.Empty;
        addCrededentialData.ValidTo = validTo.HasValue ? validTo.Value.ToString("yyyy-MM-ddTHH:mm:ss") : string.Empty;

        foreach (var accessProfileToken in accessProfileTokens)
        {
            // Each token gets its own entry with empty ValidFrom and ValidTo, so per-profile
            // validity stays unset here.
            addCrededentialData.CredentialAccessProfiles.Add(new()
            {
                AccessProfile = accessProfileToken
            });
        }

        return addCrededentialData;
    }

    [JsonPropertyName("UserToken")]
    public string UserToken { get => _userToken; set => _userToken = value; }
    [JsonPropertyName("Description")]
    public string Description { get => _description; set => _description = value; }
    [JsonPropertyName("ValidFrom")]
    public string ValidFrom { get => _validFrom; set => _validFrom = value; }
    [JsonPropertyName("ValidTo")]
    public string ValidTo { get => _validTo; set => _validTo = value; }
    [JsonPropertyName("Enabled")]
    public bool Enabled { get => _enabled; set => _enabled = value; }
    [JsonPropertyName("Status")]
    public string Status { get => _status; set => _status = value; }
    [JsonPropertyName("IdData")]
    public List<IdDatum> IdDatas { get => _idDatas; set => _idDatas = value; }
    [JsonPropertyName("Attribute")]
    public List<object> Attributes { get => _attributes; set => _attributes = value; }
    [JsonPropertyName("AuthenticationProfile")]
    public List<object> AuthenticationProfiles { get => _authenticationProfiles; set => _authenticationProfiles = value; }
    [JsonPropertyName("CredentialAccessProfile")]
    public List<CredentialAccessProfile> CredentialAccessProfiles { get => _credentialAccessProfiles; set => _credentialAccessProfiles = value; }
}

/// <summary>
/// Links a credential to one access profile by token, with its own validity strings that default to
/// empty.
/// </summary>
public record CredentialAccessProfile
{
    private string _validFrom;
    private string _validTo;
    private string _accessProfile;

    public CredentialAccessProfile()
    {
        _validFrom = string.Empty;
        _validTo = string.Empty;
        _accessProfile = string.Empty;
    }

    [JsonPropertyName("ValidFrom")]
    public string ValidFrom { get => _validFrom; set => _validFrom = value; }
    [JsonPropertyName("ValidTo")]
    public string ValidTo { get => _validTo; set => _validTo = value; }
    [JsonPropertyName("AccessProfile")]
    public string AccessProfile { get => _accessProfile; set => _accessProfile = value; }
}
