/*
 * Declares the system manager API as metadata only: an endpoint name and base path, command names
 * for Mifare card settings and for QR keys and reader configuration, and the events those settings
 * changes are tied to. No logic runs here. Attributes attach argument and return types, event
 * categories and localized title and description resources to plain string constants. The nested
 * Title and Description attribute classes supply the resource types for those localized texts.
 */
using Brivimex.API;
using Brivimex.Event;
using Brivimex.Event.Verbalized;
using Brivimex.Segment.Service.Storage.System.Commands.Mifare;
using Brivimex.Segment.Service.Storage.System.Commands.QR;
using Brivimex.Segment.Service.Storage.System.Events;
using Brivimex.Segment.Service.Storage.System.Resources;


namespace Brivimex.Segment.Service.Storage.System
{
    /// <summary>
    /// The endpoint attribute reads the two constants below, so renaming Name or SignatureBase
    /// changes what this attribute declares.
    /// </summary>
    [ApiEndpoint(Name, SignatureBase), Title, Description]
    public abstract class SystemAPI
    {
        /// <summary>
        /// These are const, so other assemblies copy the value at compile time and must be rebuilt
        /// to see a change.
        /// </summary>
        public const string Name = "system_manager";
        public const string SignatureBase = "/manage/system";

        /// <summary>
        /// Built from SignatureBase through an implicit conversion from string to
        /// EndpointSignature, so it always matches the path given in the endpoint attribute.
        /// </summary>
        public static readonly EndpointSignature Signature = SignatureBase;

        /// <summary>
        /// Holds only command name constants, and each constant's attributes carry its payload
        /// types. Inside this class, Title and Description resolve to the nested attribute classes
        /// of SystemAPI.
        /// </summary>
        [ApiCommands]
        public abstract class Commands
        {
            /// <summary>
            /// Get, setup and generate commands declare only a return type. The five Set commands
            /// also declare an argument type.
            /// </summary>
            [ApiReturn(typeof(MifareWorkingModeSettingsGetResponse)), Title, Description]
            public const string MifareWorkingModeSettingsGet = "mifare_working_mode_settings_get";

            /// <summary>
            /// Each of the five Set commands has a matching Modified constant in Events, and that
            /// constant carries the payload type for the change.
            /// </summary>
            [ApiArgument(typeof(MifareWorkingModeSettingsSetArguments), false), ApiReturn(typeof(MifareWorkingModeSettingsSetResponse)), Title, Description]
            public const string MifareWorkingModeSettingsSet = "mifare_working_mode_settings_set";

            /// <summary>
            /// Setup takes no arguments, unlike the Set command two entries below.
            /// </summary>
            [ApiReturn(typeof(MifareSecuritySettingsSetupResponse)), Title, Description]
            public const string MifareSecuritySettingsSetup = "mifare_security_settings_setup";

            [ApiReturn(typeof(MifareSecuritySettingsGetResponse)), Title, Description]
            public const string MifareSecuritySettingsGet = "mifare_security_settings_get";

            [ApiArgument(typeof(MifareSecuritySettingsSetArguments), false), ApiReturn(typeof(MifareSecuritySettingsSetResponse)), Title, Description]
            public const string MifareSecuritySettingsSet = "mifare_security_settings_set";

            [ApiReturn(typeof(MifarePersonalizationSettingsGetResponse)), Title, Description]
            public const string MifarePersonalizationSettingsGet = "mifare_personalization_settings_get";

            [ApiArgument(typeof(MifarePersonalizationSettingsSetArguments), false), ApiReturn(typeof(MifarePersonalizationSettingsSetResponse)), Title, Description]
            public const string MifarePersonalizationSettingsSet = "mifare_personalization_settings_set";

            /// <summary>
            /// The two key change QR commands mirror each other, one for default to current and one
            /// for current to default, and neither takes arguments.
            /// </summary>
            [ApiReturn(typeof(QRCodeForChangeKeyFromDefaultToCurrentResponse)), Title, Description]
            public const string QRCodeForChangeKeyFromDefaultToCurrentGenerate = "qr_code_for_change_key_from_default_to_current_generate";

            [ApiReturn(typeof(QRCodeForChangeKeyFromCurrentToDefaultResponse)), Title, Description]
            public const string QRCodeForChangeKeyFromCurrentToDefaultGenerate = "qr_code_for_change_key_from_current_to_default_generate";

            [ApiReturn(typeof(QRSecureKeyDefaultGetResponse)), Title, Description]
            public const string QRSecureKeyDefaultGet = "qr_secure_key_default_get";

            [ApiReturn(typeof(QRSecureKeyGetResponse)), Title, Description]
            public const string QRSecureKeyGet = "qr_secure_key_get";

            /// <summary>
            /// The string value is the wire name. Changing it breaks callers that still send the
            /// old text.
            /// </summary>
            [ApiArgument(typeof(QRSecureKeySetArguments), false), ApiReturn(typeof(QRSecureKeySetResponse)), Title, Description]
            public const string QRSecureKeySet = "qr_secure_key_set";

            [ApiReturn(typeof(QRCodeForReaderConfigurationResponse)), Title, Description]
            public const string QRCodeForReaderConfigurationGenerate = "qr_code_for_reader_configuration_generate";

            [ApiReturn(typeof(QRReaderConfigurationGetResponse)), Title, Description]
            public const string QRReaderConfigurationGet = "qr_reader_configuration_get";

            [ApiArgument(typeof(QRReaderConfigurationSetArguments), false), ApiReturn(typeof(QRReaderConfigurationSetResponse)), Title, Description]
            public const string QRReaderConfigurationSet = "qr_reader_configuration_set";
        }

        /// <summary>
        /// Static class of event names. Each event is in the Modification category and marked as
        /// verbalized.
        /// </summary>
        [ApiEvents]
        public static class Events
        {
            /// <summary>
            /// ApiReturn here pairs the event name with the event payload type.
            /// </summary>
            [ApiReturn(typeof(MifareWorkingModeSettingsModifiedEvent)), Title, Description, EventCategory(EventCategoryType.Modification), EventIsVerbalized]
            public const string MifareWorkingModeSettingsModified = "mifare_working_mode_settings_modified";

            [ApiReturn(typeof(MifareSecuritySettingsModifiedEvent)), Title, Description, EventCategory(EventCategoryType.Modification), EventIsVerbalized]
            public const string MifareSecuritySettingsModified = "mifare_security_settings_modified";

            [ApiReturn(typeof(MifarePersonalizationSettingsModifiedEvent)), Title, Description, EventCategory(EventCategoryType.Modification), EventIsVerbalized]
            public const string MifarePersonalizationSettingsModified = "mifare_personalization_settings_modified";

            [ApiReturn(typeof(QRSecureKeyModifiedEvent)), Title, Description, EventCategory(EventCategoryType.Modification), EventIsVerbalized]
            public const string QRSecureKeyModified = "qr_secure_key_modified";

            [ApiReturn(typeof(QRReaderConfigurationModifiedEvent)), Title, Description, EventCategory(EventCategoryType.Modification), EventIsVerbalized]
            public const string QRReaderConfigurationModified = "qr_reader_configuration_modified";
        }

        /// <summary>
        /// Parameterless, so it can be written as [Title]. It fixes SystemAPITitle as the resource
        /// type for every use in this API.
        /// </summary>
        public class TitleAttribute : TitleLocalizedAttribute
        {
            public TitleAttribute() : base(typeof(SystemAPITitle)) { }
        }

        /// <summary>
        /// Same pattern as TitleAttribute, using SystemAPIDescription as the resource type.
        /// </summary>
        public class DescriptionAttribute : DescriptionLocalizedAttribute
        {
            public DescriptionAttribute() : base(typeof(SystemAPIDescription)) { }
        }
    }
}
