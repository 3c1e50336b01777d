/*
 * Declares the per-port endpoint as metadata only: a name, a signature pattern, and nested
 * constants naming its commands, states and events. Attributes bind each of these to argument and
 * return types and to localized text.
 */
using Brivimex.API;
using Brivimex.Service.NCPort.Commands;
using Brivimex.Service.NCPort.Events;
using Brivimex.Service.NCPort.Resources;
using API = Brivimex.API;

namespace Brivimex.Service.NCPort
{
    [ApiEndpoint(Name, SignatureBase)]
    [Title]
    [Description]
    public abstract class NCPortAPI
    {
        public const string Name = "nc_port";
        /// <summary>
        /// Concatenates to "/sys/nc_port//{name}", extending the manager's "/sys/nc_port" base.
        /// </summary>
        public const string SignatureBase = "/sys/" + Name + "//{name}";
        public static readonly EndpointSignature Signature = (EndpointSignature)SignatureBase;


        /// <summary>
        /// Inside this class, the bare [Title] and [Description] attributes resolve to these nested
        /// classes, so they read from the NCPortAPITitle and NCPortAPIDescription resources.
        /// </summary>
        public class TitleAttribute : TitleLocalizedAttribute
        {
            public TitleAttribute() : base(typeof(NCPortAPITitle)) { }
        }
        public class DescriptionAttribute : DescriptionLocalizedAttribute
        {
            public DescriptionAttribute() : base(typeof(NCPortAPIDescription)) { }
        }

        [ApiCommands]
        public abstract class Commands
        {
            /// <summary>
            /// Connect and Disconnect declare no argument or return type.
            /// </summary>
            [Title]
            [Description]
            public const string Connect = "nc_port_connect";

            [Title]
            [Description]
            public const string Disconnect = "nc_port_disconnect";

            [ApiArgument(typeof(PortCommandsArguments))]
            [ApiReturn(typeof(PortCommandsResponse))]
            [Title]
            [Description]
            public const string CommandsSend = "nc_port_commands";
        }

        [ApiStates]
        public abstract class States
        {
            [ApiReturn(typeof(NCPortState))]
            [Title]
            [Description]
            public const string State = "nc_port_state";
        }


        [ApiEvents]
        public abstract class Events
        {
            [Title]
            [Description]
            public const string ConnectRequest = "nc_port_connect_request";

            [ApiReturn(typeof(PortEvent))]
            [Title]
            [Description]
            public const string Event = "nc_port_event";

            /// <summary>
            /// Uses the shared base title resource instead of the nested Title attribute, and
            /// carries no description.
            /// </summary>
            [ApiReturn(typeof(PortStateChangedEvent))]
            [TitleLocalized(typeof(API.Resources.BaseAPITitle))]
            public const string StateChanged = "state_changed";
        }
    }
}
