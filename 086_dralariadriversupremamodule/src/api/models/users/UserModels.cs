/*
 * Describes the JSON shapes for BioStar user calls: paged user and user-group lists, a single user
 * read, the next user id, and create or update bodies that nest a BioStarUserInput under "User".
 * BioStarUser is what comes back and BioStarUserInput is what is sent; the two share the
 * fingerprint, card and credential types. Each ICollection property is read through
 * SkipCorruptedArrayJsonConverter. List totals go through JsonStringIntConverter because a total
 * can arrive as a string or a number.
 */
using dralaria.driver.suprema.module.api.client;
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models.users
{
    /// <summary>
    /// In-memory page with no JSON attributes and init-only setters. Rows defaults to an empty
    /// array, so a page built without rows enumerates as empty instead of failing on null.
    /// </summary>
    public sealed class UserSearchPage
    {
        public int Total { get; init; }
        public IReadOnlyList<UserListItem> Rows { get; init; } = Array.Empty<UserListItem>();
    }


    /// <summary>
    /// Read model of a user. Compared with BioStarUserInput it adds user_custom_fields and lacks
    /// email, phone, dates, permission, access groups, password, login id, user ip and the disabled
    /// flag.
    /// </summary>
    public class BioStarUser
    {
        [JsonPropertyName("name")]
        public string Name { get; set; }

        [JsonPropertyName("photo")]
        public string Photo { get; set; }

        [JsonPropertyName("user_id")]
        public string User_id { get; set; }

        [JsonPropertyName("user_group_id")]
        public UserGroupIdRef User_group_id { get; set; }

        [JsonPropertyName("pin")]
        public string Pin { get; set; }

        [JsonPropertyName("fingerprint_templates")]
        [JsonConverter(typeof(SkipCorruptedArrayJsonConverter<FingerprintTemplateInput>))]
        public ICollection<FingerprintTemplateInput> Fingerprint_templates { get; set; }

        [JsonPropertyName("credentials")]
        public UserCredentialsInput Credentials { get; set; }

        [JsonPropertyName("cards")]
        [JsonConverter(typeof(SkipCorruptedArrayJsonConverter<CardInput>))]
        public ICollection<CardInput> Cards { get; set; }

        [JsonPropertyName("user_custom_fields")]
        [JsonConverter(typeof(SkipCorruptedArrayJsonConverter<UserCustomField>))]
        public ICollection<UserCustomField> User_custom_fields { get; set; }
    }

    public class UserCustomField
    {
        [JsonPropertyName("item")]
        public string Item { get; set; }

        [JsonPropertyName("custom_field")]
        public CustomFieldRef Custom_field { get; set; }
    }

    /// <summary>
    /// Server list page. Rows has no default, so it stays null when the response omits "rows", and
    /// the same holds for UserGroupCollection; check before enumerating.
    /// </summary>
    public class UserCollection
    {
        [JsonPropertyName("total")]
        [JsonConverter(typeof(JsonStringIntConverter))]
        public int Total { get; set; }

        [JsonPropertyName("rows")]
        [JsonConverter(typeof(SkipCorruptedArrayJsonConverter<UserListItem>))]
        public ICollection<UserListItem> Rows { get; set; }
    }

    public class UserGroupCollection
    {
        [JsonPropertyName("total")]
        [JsonConverter(typeof(JsonStringIntConverter))]
        public int Total { get; set; } // a string or an int depending on Suprema’s implementation

        [JsonPropertyName("rows")]
        [JsonConverter(typeof(SkipCorruptedArrayJsonConverter<UserGroup>))]
        public ICollection<UserGroup> Rows { get; set; }
    }

    /// <summary>
    /// Create body; UpdateUserRequest below has the identical shape, both nesting BioStarUserInput
    /// under "User".
    /// </summary>
    public class CreateUserRequest
    {
        [JsonPropertyName("User")]
        public BioStarUserInput User { get; set; }
    }

    public class UpdateUserRequest
    {
        [JsonPropertyName("User")]
        public BioStarUserInput User { get; set; }
    }

    /// <summary>
    /// Uses the same "User" key as UserResponse, but here the object carries only a user_id string,
    /// so it maps to NextUserId rather than a full BioStarUser.
    /// </summary>
    public class NextUserIdResponse : BioStarApiResponse
    {
        [JsonPropertyName("User")]
        public NextUserId User { get; set; }
    }

    public class NextUserId
    {
        [JsonPropertyName("user_id")]
        public string User_id { get; set; }
    }

    /// <summary>
    /// Write model sent on create and update. Properties left unset are written as null unless the
    /// serializer options ignore nulls.
    /// </summary>
    public class BioStarUserInput
    {
        [JsonPropertyName("user_id")]
        public string User_id { get; set; }

        [JsonPropertyName("name")]
        public string Name { get; set; }

        [JsonPropertyName("email")]
        public string Email { get; set; }

        [JsonPropertyName("photo")]
        public string Photo { get; set; }

        [JsonPropertyName("phone")]
        public string Phone { get; set; }

        [JsonPropertyName("user_group_id")]
        public UserGroupIdRef User_group_id { get; set; }

        /// <summary>
        /// Non-nullable, so a body built without setting it carries "disabled": false unless the
        /// serializer skips default values.
        /// </summary>
        [JsonPropertyName("disabled")]
        public bool Disabled { get; set; }

        /// <summary>
        /// Dates travel as raw strings; this model does no parsing or format checking.
        /// </summary>
        [JsonPropertyName("start_datetime")]
        public string Start_datetime { get; set; }

        [JsonPropertyName("expiry_datetime")]
        public string Expiry_datetime { get; set; }

        [JsonPropertyName("permission")]
        public PermissionRef Permission { get; set; }

        [JsonPropertyName("access_groups")]
        [JsonConverter(typeof(SkipCorruptedArrayJsonConverter<AccessGroupIdRef>))]
        public ICollection<AccessGroupIdRef> Access_groups { get; set; }

        [JsonPropertyName("password")]
        public string Password { get; set; }

        [JsonPropertyName("pin")]
        public string Pin { get; set; }

        [JsonPropertyName("login_id")]
        public string Login_id { get; set; }

        [JsonPropertyName("user_ip")]
        public string User_ip { get; set; }

        [JsonPropertyName("fingerprint_templates")]
        [JsonConverter(typeof(SkipCorruptedArrayJsonConverter<FingerprintTemplateInput>))]
        public ICollection<FingerprintTemplateInput> Fingerprint_templates { get; set; }

        [JsonPropertyName("credentials")]
        public UserCredentialsInput Credentials { get; set; }

        [JsonPropertyName("cards")]
        [JsonConverter(typeof(SkipCorruptedArrayJsonConverter<CardInput>))]
        public ICollection<CardInput> Cards { get; set; }
    }

    /// <summary>
    /// Permission and access group ids are strings here, whereas UserGroupParentRef sends its id as
    /// a number.
    /// </summary>
    public class PermissionRef
    {
        [JsonPropertyName("id")]
        public string Id { get; set; }
    }

    public class AccessGroupIdRef
    {
        [JsonPropertyName("id")]
        public string Id { get; set; }
    }

    public class FingerprintTemplateInput
    {
        [JsonPropertyName("template0")]
        public string Template0 { get; set; }

        [JsonPropertyName("template1")]
        public string Template1 { get; set; }

        [JsonPropertyName("finger_mask")]
        public string Finger_mask { get; set; }
    }

    /// <summary>
    /// Shared by BioStarUser and BioStarUserInput; its only entry is the face list under "faces".
    /// </summary>
    public class UserCredentialsInput
    {
        [JsonPropertyName("faces")]
        [JsonConverter(typeof(SkipCorruptedArrayJsonConverter<FaceInput>))]
        public ICollection<FaceInput> Faces { get; set; }
    }

    public class CardInput
    {
        [JsonPropertyName("card_id")]
        public string Card_id { get; set; }

        [JsonPropertyName("display_card_id")]
        public string Display_card_id { get; set; }
    }
}
