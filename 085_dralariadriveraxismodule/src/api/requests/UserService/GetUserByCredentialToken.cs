using dralaria.driver.axis.module.api.requests.interfaces;
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.UserService
{
    /// <summary>
    /// Looks up one user; Content builds a new body from CredentialToken on each access.
    /// </summary>
    public record GetUserByCredentialToken : UserRequest, ICredentialTokenRequest
    {
        /// <summary>
        /// Create does no check; an empty or null token is sent as given.
        /// </summary>
        string credentialToken = string.Empty;
        /// <summary>
        /// Private so instances come only from Create.
        /// </summary>
        private GetUserByCredentialToken(string credentialToken)
        {
            CredentialToken = credentialToken;
        }
        /// <summary>
        /// this method is responsible for creating an instance of the GetUserByCredentialToken class
        /// </summary>
        public static GetUserByCredentialToken Create(string credentialToken)
        {
            return new GetUserByCredentialToken(credentialToken);
        }
        /// <summary>
        /// Private setter: the token cannot change after Create.
        /// </summary>
        public string CredentialToken { get => credentialToken; private set => credentialToken = value; }
        /// <summary>
        /// JSON contents to be sent to the server
        /// </summary>
        public override object Content => new GetUserByCredentialTokenRoot(CredentialToken);
    }
    /// <summary>
    /// This class is responsible for serializing the GetUserByCredentialTokenRoot object to JSON
    /// </summary>
    public record GetUserByCredentialTokenRoot
    {
        AxudbGetUserInfoByCredentialToken getUserInfoByCredentialToken = new AxudbGetUserInfoByCredentialToken();

        /// <summary>
        /// Constructor for GetUserByCredentialTokenRoot
        /// </summary>
        public GetUserByCredentialTokenRoot(string credentialToken)
        {
            // Token "abc" is sent as
            // {"axudb:GetUserInfoByCredentialToken":{"CredentialToken":"abc"}}.
            this.axudbGetUserInfoByCredentialToken = new AxudbGetUserInfoByCredentialToken(credentialToken);
        }
        /// <summary>
        /// This property is responsible for setting the value to the AxudbGetUserInfoByCredentialToken property
        /// </summary>
        [JsonPropertyName("axudb:GetUserInfoByCredentialToken")]
        public AxudbGetUserInfoByCredentialToken axudbGetUserInfoByCredentialToken { get => getUserInfoByCredentialToken; set => getUserInfoByCredentialToken = value; }

    }
    /// <summary>
    /// This class is responsible for setting the value to the CredentialToken property
    /// </summary>
    public record AxudbGetUserInfoByCredentialToken
    {
        /// <summary>
        /// Constructor for AxudbGetUserInfoByCredentialToken
        /// </summary>
        public AxudbGetUserInfoByCredentialToken() { }
        /// <summary>
        /// Constructor for AxudbGetUserInfoByCredentialToken
        /// </summary>
        public AxudbGetUserInfoByCredentialToken(string credentialToken)
        {
            CredentialToken = credentialToken;
        }
        /// <summary>
        /// The JsonPropertyName below keeps the key "CredentialToken"; JsonContent's web defaults
        /// would otherwise write "credentialToken".
        /// </summary>
        string credentialToken = string.Empty;
        /// <summary>
        /// This property is responsible for setting the value to the CredentialToken property
        /// </summary>
        [JsonPropertyName("CredentialToken")]
        public string CredentialToken { get => credentialToken; set => credentialToken = value; }
    }
}
