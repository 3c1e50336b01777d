/*
 * Gives the shape that a credential-list reply is deserialized into: a list of credentials, each
 * with id data entries, access-profile links that carry their own validity window, and untyped
 * attribute and authentication-profile lists. Strings default to empty and lists to empty lists,
 * so fields missing from the reply stay empty instead of null.
 */
namespace dralaria.driver.axis.module.api.requests.AccessControlService.GetCredentialListData;

public class GetCredentialListResponse
{
	public List<Credential> Credential { get; set; } = new();
}

public class Credential
{
	public string token { get; set; } = string.Empty;
	public string UserToken { get; set; } = string.Empty;
	public bool Enabled { get; set; }
	public string Description { get; set; } = string.Empty;
	public string ValidFrom { get; set; } = string.Empty;
	public string ValidTo { get; set; } = string.Empty;
	public string Status { get; set; } = string.Empty;
	public List<IdDatum> IdData { get; set; } = [];
	/// <summary>
	/// Typed as object, so these elements are read without a fixed shape.
	/// </summary>
	public List<object> Attribute { get; set; } = [];
	public List<object> AuthenticationProfile { get; set; } = [];
	public List<CredentialAccessProfile> CredentialAccessProfile { get; set; } = [];
}

public class CredentialAccessProfile
{
    public string ValidFrom { get; set; } = string.Empty;
    public string ValidTo { get; set; } = string.Empty;

    public string AccessProfile { get; set; } = string.Empty;
}

public class IdDatum
{
    public string Name { get; set; } = string.Empty;
    public string Value { get; set; } = string.Empty;
}
