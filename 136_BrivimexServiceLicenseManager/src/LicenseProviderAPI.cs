/*
 * Describes a second endpoint, license_provider at /system/license, with one state, three commands
 * and a state_changed event. It reuses LicenseGetResponse from the command payloads and adds two
 * feature checks. Its nested Title and Description attributes bind bare [Title] and [Description]
 * inside it to the provider resource classes.
 */
using Brivimex.API;
using Brivimex.Service.LicenseManager.States;

namespace Brivimex.Service.LicenseManager;

[ApiEndpointAttribute(Name, SignatureBase)]
[Title]
[Description]
public abstract class LicenseProviderAPI
{
    public const string Name = "license_provider";

    public const string SignatureBase = "/system/license";

    public static readonly EndpointSignature Signature = (EndpointSignature)SignatureBase;

    [ApiStates]
    public abstract class States
    {
        [ApiReturn(typeof(LicenseProviderState))]
        [Title] [Description]
        public const string State = "state";
    }

    [ApiCommands]
    public abstract class Commands
    {
        [ApiReturn(typeof(Brivimex.Service.LicenseManager.Commands.LicenseGetResponse))]
        [Title] [Description]
        public const string LicenseGet = "license_get";

        /// <summary>
        /// Both check commands declare an argument type but no ApiReturn, so no result payload is
        /// described for them.
        /// </summary>
        [ApiArgument(typeof(Brivimex.Service.LicenseManager.Commands.LicenseFeaturesCheckArguments), false)]
        [Title] [Description]
        public const string LicenseFeaturesCheck = "license_features_check";

        [ApiArgument(typeof(Brivimex.Service.LicenseManager.Commands.LicenseFeatureCheckLimitArguments), false)]
        [Title] [Description]
        public const string LicenseFeatureCheckLimit = "license_feature_check_limit";
    }

    [ApiEvents]
    public abstract class Events
    {
        /// <summary>
        /// Unlike the manager's StateChanged, this one carries no EventCategory.
        /// </summary>
        [ApiReturn(typeof(EntityModification<Brivimex.Service.LicenseManager.States.LicenseProviderState>))]
        [TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
        public const string StateChanged = "state_changed";
    }

    /// <summary>Title of the API signature.</summary>
    public class TitleAttribute : TitleLocalizedAttribute
    {
        /// <summary>
        /// A bare [Title] inside LicenseProviderAPI resolves here and targets
        /// LicenseProviderAPITitle.
        /// </summary>
        public TitleAttribute()
            : base(typeof(Brivimex.Service.LicenseManager.Resources.LicenseProviderAPITitle))
        {}
    }

    /// <summary>Description of the API signature.</summary>
    public class DescriptionAttribute : DescriptionLocalizedAttribute
    {
        public DescriptionAttribute()
            : base(typeof(Brivimex.Service.LicenseManager.Resources.LicenseProviderAPIDescription))
        {}
    }
}
