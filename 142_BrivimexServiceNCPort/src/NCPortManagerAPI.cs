/*
 * Declares the manager endpoint at "/sys/nc_port", the prefix of each per-port endpoint signature,
 * as metadata. It has two commands that return port descriptions and one event announcing
 * discovered ports. Its bare Title and Description attributes resolve to the nested classes bound
 * to the manager's resources.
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
    public abstract class NCPortManagerAPI
    {
        public const string Name = "nc_port_manager";
        public const string SignatureBase = "/sys/nc_port";
        public static readonly EndpointSignature Signature = (EndpointSignature)SignatureBase;

        public class TitleAttribute : TitleLocalizedAttribute
        {
            public TitleAttribute() : base(typeof(NCPortManagerAPITitle)) { }
        }
        
        public class DescriptionAttribute : DescriptionLocalizedAttribute
        {
            public DescriptionAttribute() : base(typeof(NCPortManagerAPIDescription)) { }
        }

        [ApiCommands]
        public abstract class Commands
        {
            /// <summary>
            /// No argument type is declared, unlike PortsGet, which selects ports by
            /// DeviceSignature.
            /// </summary>
            [ApiReturn(typeof(PortsListResponse))]
            [Title]
            [Description]
            public const string PortsList = "nc_ports_list";

            [ApiArgument(typeof(PortsGetArguments))]
            [ApiReturn(typeof(PortsGetResponse))]
            [Title]
            [Description]
            public const string PortsGet = "nc_ports_get";
        }

        [ApiEvents]
        public abstract class Events
        {
            /// <summary>
            /// Shares NCPortDto items with the list and get responses, so one port shape flows
            /// through all three.
            /// </summary>
            [ApiReturn(typeof(PortsDiscoveredEvent))]
            [Title]
            [Description]
            public const string PortsDiscovered = "nc_ports_discovered";
        }
    }
}
