/*
 * Builds the JSON request bodies for setting access-control credentials with System.Text.Json.
 * IdDatum name/value pairs go into UpdateCredentialData records. The root records nest a list of
 * credentials under a "pacsaxis:SetCredential" object whose "Credential" array holds them.
 * UpdateCredential keeps a list of update records and wraps it in an UpdateCredentialRoot whenever
 * Content is read. SetCredentialResponse maps the "Token" array that comes back.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.AccessControlService;



/// <summary>
/// One identifier entry: each factory fixes Name to its own label and passes the value through
/// unchanged, with no format or null check.
/// </summary>
public record IdDatum
    {
        [JsonPropertyName("Name")]
        public string Name { get; set; } = string.Empty;
        [JsonPropertyName("Value")]
        public string Value { get; set; } = string.Empty;

        public static IdDatum CreatePIN(string pin)
        {
            return new IdDatum { Value = pin, Name = "PIN" };
        }
        public static IdDatum CreateCard(string hexCard)
        {
            return new IdDatum { Value = hexCard, Name = "Card" };
        }
        public static IdDatum CreateCardNr(string card)
        {
            return new IdDatum { Value = card, Name = "CardNr" };
        }
        public static IdDatum CreateFacilityCode(string facility)
        {
            return new IdDatum { Value = facility, Name = "FacilityCode" };
        }
    }
    /// <summary>
    /// The list constructor chains to the empty primary constructor, then stores the caller's list
    /// object itself, so later changes to that list appear in the serialized output.
    /// </summary>
    public record PacsaxisAddCredential()
    {
        public PacsaxisAddCredential(List<AddCredentialData> credentials) : this()
        {
            Credentials = credentials;
        }


        [JsonPropertyName("Credential")]
        public List<AddCredentialData> Credentials { get; set; } = new List<AddCredentialData>();
    }
    public record AddCredentialRoot
    {
        [JsonPropertyName("pacsaxis:SetCredential")]
        public PacsaxisAddCredential pacsaxisSetCredential { get; set; } = new PacsaxisAddCredential();

        /// <summary>
        /// Private, so Create is the only way in; the property initializer first makes an empty
        /// wrapper, which this constructor then replaces.
        /// </summary>
        private AddCredentialRoot(List<AddCredentialData> credentials)
        {
            pacsaxisSetCredential = new PacsaxisAddCredential(credentials);
        }

        public static AddCredentialRoot Create(List<AddCredentialData> credentials)
        {
            return new AddCredentialRoot(credentials);
        }
    }
    public record PacsaxisUpdateCredential()
    {
        public PacsaxisUpdateCredential(List<UpdateCredentialData> credentials) : this()
        {
            Credentials = credentials;
        }


        [JsonPropertyName("Credential")]
        public List<UpdateCredentialData> Credentials { get; set; } = new List<UpdateCredentialData>();
    }
    /// <summary>
    /// Matches AddCredentialRoot except for the element type, and uses the same
    /// "pacsaxis:SetCredential" key, so both serialize to the same outer shape.
    /// </summary>
    public record UpdateCredentialRoot
    {
        [JsonPropertyName("pacsaxis:SetCredential")]
        public PacsaxisUpdateCredential pacsaxisSetCredential { get; set; } = new PacsaxisUpdateCredential();

        private UpdateCredentialRoot(List<UpdateCredentialData> credentials)
        {
            pacsaxisSetCredential = new PacsaxisUpdateCredential(credentials);
        }

        public static UpdateCredentialRoot Create(List<UpdateCredentialData> credentials)
        {
            return new UpdateCredentialRoot(credentials);
        }
    }
    public record UpdateCredentialData
    {
        /// <summary>
        /// This JSON key is lowercase "token", unlike the capitalised keys around it, and is
        /// written with exactly that casing.
        /// </summary>
        [JsonPropertyName("token")]
        public string Token { get; set; } = string.Empty;
        [JsonPropertyName("UserToken")]
        public string UserToken { get; set; } = string.Empty;
        [JsonPropertyName("Description")]
        public string Description { get; set; } = string.Empty;
        [JsonPropertyName("ValidFrom")]
        public string ValidFrom { get; set; } = string.Empty;
        [JsonPropertyName("ValidTo")]
        public string ValidTo { get; set; } = string.Empty;
        [JsonPropertyName("Enabled")]
        public bool Enabled { get; set; } = true;
        [JsonPropertyName("Status")]
        public string Status { get; set; } = "Enabled";
        [JsonPropertyName("IdData")]
        public List<IdDatum> IdDatas { get; set; } = new List<IdDatum>();
        /// <summary>
        /// These two lists are typed as object and Create leaves them empty, so they serialize as
        /// empty arrays.
        /// </summary>
        [JsonPropertyName("Attribute")]
        public List<object> Attributes { get; set; } = new List<object>();
        [JsonPropertyName("AuthenticationProfile")]
        public List<object> AuthenticationProfiles { get; set; } = new List<object>();
        [JsonPropertyName("CredentialAccessProfile")]
        public List<CredentialAccessProfile> CredentialAccessProfiles { get; set; } = new List<CredentialAccessProfile>();

        /// <summary>
        /// Stores the token strings and the idData list as given, and adds one
        /// CredentialAccessProfile per access profile token, in list order. A null
        /// accessProfileTokens makes the foreach throw.
        /// </summary>
        public static UpdateCredentialData Create(string credentialToken, string userToken, List<IdDatum> idData, List<string> accessProfileTokens, bool enabled, DateTime? validFrom, DateTime? validTo)
        {
            UpdateCredentialData result = new UpdateCredentialData
            {
                Token = credentialToken,
                UserToken = userToken,
                IdDatas = idData,
                Enabled = !enabled,
                Status = !enabled ? "Enabled" : "Disabled",
                CredentialAccessProfiles = new List<CredentialAccessProfile>()
            };

            // Bounds are written to the second, with no fractional part or zone suffix, so
            // DateTime.Kind does not appear in the text; a missing bound becomes an empty string.
            result.ValidFrom = validFrom.HasValue ? validFrom.Value.ToString("yyyy-MM-ddTHH:mm:ss") : string.Empty;
            result.ValidTo = validTo.HasValue ? validTo.Value.ToString("yyyy-MM-ddTHH:mm:ss") : string.Empty;

            foreach (string token in accessProfileTokens)
            {
                result.CredentialAccessProfiles.Add(new CredentialAccessProfile
                {
                    AccessProfile = token
                });
            }

            return result;
        }
    }
    public record SetCredentialResponse
    {
        [JsonPropertyName("Token")]
        public List<string> Tokens { get; set; } = new List<string>();
    }
    /// <summary>
    /// The private constructor forces callers through Create; the single-record overload wraps its
    /// argument in a one-element list.
    /// </summary>
    public record UpdateCredential : AccessControlRequest
    {
        private UpdateCredential()
        {

        }
        List<UpdateCredentialData> _credentials = new List<UpdateCredentialData>();

        public static UpdateCredential Create(List<UpdateCredentialData> credentials)
        {
            return new UpdateCredential
            {
                _credentials = credentials
            };
        }
        public static UpdateCredential Create(UpdateCredentialData credential)
        {
            return new UpdateCredential
            {
                _credentials = new List<UpdateCredentialData> { credential }
            };
        }

        /// <summary>
        /// A new root is built on every read around the stored list, which is not copied, so edits
        /// made to that list before reading Content are included.
        /// </summary>
        public override object Content
        {
            get
            {
                return UpdateCredentialRoot.Create(_credentials);
            }
        }
    }
