/*
 * Declares the installer API: its endpoint name and base signature, its localized title and
 * description, and the command and event names. Attributes on each name tie it to its argument,
 * return or event payload type. The strings here are the wire identifiers. The command classes
 * point at these constants through their Name attributes, but the event classes repeat the same
 * strings as literals.
 */
using Brivimex;
using Brivimex.API;
using System.Json;

using Brivimex.Service.Installer.Commands;
using Brivimex.Service.Installer.Events;

namespace Brivimex.Service.Installer
{
    /// <summary>
    /// The endpoint is registered as "installer" at "/sys/packages". Title and Description here
    /// resolve to the nested attribute classes below.
    /// </summary>
    [ApiEndpoint(InstallerAPI.Name, InstallerAPI.SignatureBase), InstallerAPI.Title, InstallerAPI.Description]
    public abstract class InstallerAPI
    {
        public const string Name = "installer";

        public const string SignatureBase = "/sys/packages";

        /// <summary>
        /// Built by implicit conversion from the base path string.
        /// </summary>
        public static readonly EndpointSignature Signature = SignatureBase;

        /// <summary>
        /// Supplies the localized title from the InstallerAPITitle resource type. Description
        /// follows the same pattern.
        /// </summary>
        public class TitleAttribute : System.TitleLocalizedAttribute
        {
            public TitleAttribute() : base(typeof(Resources.InstallerAPITitle)) { }
        }

        public class DescriptionAttribute : System.DescriptionLocalizedAttribute
        {
            public DescriptionAttribute() : base(typeof(Resources.InstallerAPIDescription)) { }
        }

        [ApiCommands]
        public abstract class Commands
        {
            /// <summary>
            /// Each command constant pairs its argument type with its return type. Only
            /// packages_list passes true as the second ApiArgument value.
            /// </summary>
            [ApiArgument(typeof(PackagesListArguments), true), ApiReturn(typeof(PackagesListResponse)), Title, Description]
            public const string PackagesList = "packages_list";

            [ApiArgument(typeof(PackagesGetArguments), false), ApiReturn(typeof(PackagesGetResponse)), Title, Description]
            public const string PackagesGet = "packages_get";

            [ApiArgument(typeof(PackagesGetByCategoriesArguments), false), ApiReturn(typeof(PackagesGetByCategoriesResponse)), Title, Description]
            public const string PackagesGetByCategories = "packages_get_by_categories";
            
            [ApiArgument(typeof(PackagesQueryArguments), false), ApiReturn(typeof(PackagesQueryResponse)), Title, Description]
            public const string PackagesQuery = "packages_query";
        }

        [ApiEvents]
        public abstract class Events
        {
            /// <summary>
            /// The event constants must stay equal to the literal Name values on
            /// PackagesRegisteredEvent, PackagesModifiedEvent and PackagesUnregisteredEvent.
            /// Editing a value here alone leaves those classes unchanged.
            /// </summary>
            [ApiReturn(typeof(PackagesRegisteredEvent)), Title, Description]
            public const string PackagesRegistered = "packages_registered";

            [ApiReturn(typeof(PackagesModifiedEvent)), Title, Description]
            public const string PackagesModified = "packages_modified";

            [ApiReturn(typeof(PackagesUnregisteredEvent)), Title, Description]
            public const string PackagesUnregistered = "packages_unregistered";
        }
    }

}
