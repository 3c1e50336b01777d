/*
 * Lists reason codes for authentication, each with a serialized string that is the snake_case form
 * of its member name. Every member but Undefined points TitleLocalized and DescriptionLocalized at
 * two separate resource types, so each reason has both a title and a description. The numbers run
 * from 1 to 11 with no gaps.
 */
using System.Runtime.Serialization;
using Brivimex.Authentication.Resources;

namespace Brivimex.Authentication
{
    public enum AuthenticationReasonType
    {
        /// <summary>
        /// Undefined is 0, the default, and it is the only member with neither a title nor a
        /// description.
        /// </summary>
        [EnumMember(Value = "undefined")]
        Undefined = 0,

        [EnumMember(Value = "credentials_invalid")]
        [TitleLocalized(typeof(AuthenticationReasonTypeTitle))]
        [DescriptionLocalized(typeof(AuthenticationReasonTypeDescription))]
        CredentialsInvalid = 1,

        [EnumMember(Value = "disabled")]
        [TitleLocalized(typeof(AuthenticationReasonTypeTitle))]
        [DescriptionLocalized(typeof(AuthenticationReasonTypeDescription))]
        Disabled = 2,

        [EnumMember(Value = "locked")]
        [TitleLocalized(typeof(AuthenticationReasonTypeTitle))]
        [DescriptionLocalized(typeof(AuthenticationReasonTypeDescription))]
        Locked = 3,

        /// <summary>
        /// Expired and CredentialsExpired are distinct values, 4 and 5, with distinct strings
        /// "expired" and "credentials_expired", so parsing one never yields the other.
        /// </summary>
        [EnumMember(Value = "expired")]
        [TitleLocalized(typeof(AuthenticationReasonTypeTitle))]
        [DescriptionLocalized(typeof(AuthenticationReasonTypeDescription))]
        Expired = 4,

        [EnumMember(Value = "credentials_expired")]
        [TitleLocalized(typeof(AuthenticationReasonTypeTitle))]
        [DescriptionLocalized(typeof(AuthenticationReasonTypeDescription))]
        CredentialsExpired = 5,

        [EnumMember(Value = "out_of_schedule")]
        [TitleLocalized(typeof(AuthenticationReasonTypeTitle))]
        [DescriptionLocalized(typeof(AuthenticationReasonTypeDescription))]
        OutOfSchedule = 6,

        [EnumMember(Value = "location_invalid")]
        [TitleLocalized(typeof(AuthenticationReasonTypeTitle))]
        [DescriptionLocalized(typeof(AuthenticationReasonTypeDescription))]
        LocationInvalid = 7,

        [EnumMember(Value = "license_violation")]
        [TitleLocalized(typeof(AuthenticationReasonTypeTitle))]
        [DescriptionLocalized(typeof(AuthenticationReasonTypeDescription))]
        LicenseViolation = 8,

        [EnumMember(Value = "concurrent_sessions_violation")]
        [TitleLocalized(typeof(AuthenticationReasonTypeTitle))]
        [DescriptionLocalized(typeof(AuthenticationReasonTypeDescription))]
        ConcurrentSessionsViolation = 9,

        [EnumMember(Value = "higher_authority_timeout")]
        [TitleLocalized(typeof(AuthenticationReasonTypeTitle))]
        [DescriptionLocalized(typeof(AuthenticationReasonTypeDescription))]
        HigherAuthorityTimeout = 10,

        /// <summary>
        /// A new reason takes the next number, 12, and a string not used above. C# accepts a
        /// duplicate number, but then two names share one value and Enum.ToString may return
        /// either.
        /// </summary>
        [EnumMember(Value = "password_attempts_violation")]
        [TitleLocalized(typeof(AuthenticationReasonTypeTitle))]
        [DescriptionLocalized(typeof(AuthenticationReasonTypeDescription))]
        PasswordAttemptsViolation = 11
    }
}
