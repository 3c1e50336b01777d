/*
 * Describes the license_manager endpoint at /sys/license only through constants and attributes:
 * one state, nine commands and six events. Each constant gives a wire identifier, and ApiArgument
 * and ApiReturn name its payload types from the Commands, Events and States namespaces. Each
 * string equals the Name on the matching payload class. No logic runs here, so behaviour depends
 * on whatever reads these attributes. The nested Title and Description attributes bind every bare
 * [Title] and [Description] inside the class to this service's own localized resources.
 */
using Brivimex.API;
using Brivimex.Event;
using Brivimex.Event.Verbalized;
using Brivimex.Service.LicenseManager.Events;

namespace Brivimex.Service.LicenseManager;

[ApiEndpointAttribute(Name, SignatureBase)]
[Title]
[Description]
public abstract class LicenseManagerAPI
{
    public const string Name = "license_manager";

    public const string SignatureBase = "/sys/license";

    /// <summary>
    /// This is built once at type initialization from SignatureBase through an explicit conversion,
    /// so editing the path constant also changes this value.
    /// </summary>
    public static readonly EndpointSignature Signature = (EndpointSignature)SignatureBase;

    [ApiStates]
    public abstract class States
    {
        [ApiReturn(typeof(Brivimex.Service.LicenseManager.States.LicenseManagerState))]
        [Title] [Description]
        public const string State = "state";
    }

    [ApiCommands]
    public abstract class Commands
    {
        /// <summary>
        /// A command with no ApiArgument, like this one, declares no argument type. Only four
        /// commands here name an Arguments class.
        /// </summary>
        [ApiReturn(typeof(Brivimex.Service.LicenseManager.Commands.LicenseGetResponse))]
        [Title] [Description]
        public const string LicenseGet = "license_get";

        [ApiArgument(typeof(Brivimex.Service.LicenseManager.Commands.LicenseActivateArguments), false)]
        [ApiReturn(typeof(Brivimex.Service.LicenseManager.Commands.LicenseActivateResponse))]
        [Title] [Description]
        public const string LicenseActivate = "license_activate";

        [ApiReturn(typeof(Brivimex.Service.LicenseManager.Commands.LicenseUpdateResponse))]
        [Title] [Description]
        public const string LicenseUpdate = "license_update";

        [ApiReturn(typeof(Brivimex.Service.LicenseManager.Commands.LicenseCreateActivationRequestResponse))]
        [Title] [Description]
        public const string LicenseCreateActivationRequest = "license_create_activation_request";

        [ApiArgument(typeof(Brivimex.Service.LicenseManager.Commands.LicenseSendActivationRequestArguments), false)]
        [ApiReturn(typeof(Brivimex.Service.LicenseManager.Commands.LicenseSendActivationRequestResponse))]
        [Title] [Description]
        public const string LicenseSendActivationRequest = "license_send_activation_request";

        [ApiReturn(typeof(Brivimex.Service.LicenseManager.Commands.LicenseCreateUpdateRequestResponse))]
        [Title] [Description]
        public const string LicenseCreateUpdateRequest = "license_create_update_request";

        [ApiArgument(typeof(Brivimex.Service.LicenseManager.Commands.LicenseSendUpdateRequestArguments), false)]
        [ApiReturn(typeof(Brivimex.Service.LicenseManager.Commands.LicenseSendUpdateRequestResponse))]
        [Title] [Description]
        public const string LicenseSendUpdateRequest = "license_send_update_request";

        [ApiArgument(typeof(Brivimex.Service.LicenseManager.Commands.LicenseInstallArguments), false)]
        [ApiReturn(typeof(Brivimex.Service.LicenseManager.Commands.LicenseInstallResponse))]
        [Title] [Description]
        public const string LicenseInstall = "license_install";

        /// <summary>
        /// This matches the Name on LicenseRemoveResponse character for character, including the $.
        /// </summary>
        [ApiReturn(typeof(Brivimex.Service.LicenseManager.Commands.LicenseRemoveResponse))]
        [Title] [Description]
        public const string LicenseRemove = "$license_remove";
    }

    [ApiEvents]
    public abstract class Events
    {
        [ApiReturn(typeof(Brivimex.Service.LicenseManager.Events.LicenseActivatedEvent))]
        [Title] [Description]
        [EventCategory(Event.EventCategoryType.State)]
        [EventIsVerbalized]
        public const string LicenseActivated = "license_activated";

        [ApiReturn(typeof(Brivimex.Service.LicenseManager.Events.LicenseInstalledEvent))]
        [Title] [Description]
        [EventCategory(Event.EventCategoryType.State)]
        [EventIsVerbalized]
        public const string LicenseInstalled = "license_installed";

        [ApiReturn(typeof(Brivimex.Service.LicenseManager.Events.LicenseUpdatedEvent))]
        [Title] [Description]
        [EventCategory(Event.EventCategoryType.State)]
        [EventIsVerbalized]
        public const string LicenseUpdated = "license_updated";

        /// <summary>
        /// This is the only event tagged with two categories, State and Warning, by stacking
        /// EventCategory.
        /// </summary>
        [ApiReturn(typeof(Brivimex.Service.LicenseManager.Events.LicenseExpiredEvent))]
        [Title] [Description]
        [EventCategory(Event.EventCategoryType.State)]
        [EventCategory(Event.EventCategoryType.Warning)]
        [EventIsVerbalized]
        public const string LicenseExpired = "license_expired";

        /// <summary>
        /// It has the Debug category, not State like the other verbalized events.
        /// </summary>
        [ApiReturn(typeof(Brivimex.Service.LicenseManager.Events.LicenseModifiedEvent))]
        [Title] [Description]
        [EventCategory(Event.EventCategoryType.Debug)]
        [EventIsVerbalized]
        public const string LicenseModified = "license_modified";

        /// <summary>
        /// Unlike the other events, StateChanged takes its title from the shared BaseAPITitle
        /// resource and has no description or EventIsVerbalized. This service's resource classes
        /// hold a string under every other constant's name but none for it.
        /// </summary>
        [ApiReturn(typeof(EntityModification<Brivimex.Service.LicenseManager.States.LicenseManagerState>))]
        [TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
        [EventCategory(Event.EventCategoryType.Debug)]
        public const string StateChanged = "state_changed";
    }

    /// <summary>Title of the API signature.</summary>
    public class TitleAttribute : TitleLocalizedAttribute
    {
        /// <summary>
        /// Inside LicenseManagerAPI, a bare [Title] on a member resolves to this nested class
        /// before any outer TitleAttribute, so lookups go to LicenseManagerAPITitle.
        /// </summary>
        public TitleAttribute()
            : base(typeof(Brivimex.Service.LicenseManager.Resources.LicenseManagerAPITitle))
        {}
    }

    /// <summary>Description of the API signature.</summary>
    public class DescriptionAttribute : DescriptionLocalizedAttribute
    {
        /// <summary>
        /// This gives the same binding for [Description], aimed at LicenseManagerAPIDescription.
        /// </summary>
        public DescriptionAttribute()
            : base(typeof(Brivimex.Service.LicenseManager.Resources.LicenseManagerAPIDescription))
        {}
    }
}
