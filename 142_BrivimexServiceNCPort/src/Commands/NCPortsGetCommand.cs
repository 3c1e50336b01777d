/*
 * Argument and result wrappers for the nc_ports_get command. Both classes share the command name.
 * The request carries DeviceSignature items, and the response carries an NCPortDto for each
 * requested port.
 */
using System.Collections.Generic;

using Brivimex;

namespace Brivimex.Service.NCPort.Commands
{
    [Name("nc_ports_get")]
    public class PortsGetArguments : EntityItems<DeviceSignature>
    {
        public PortsGetArguments() : base() { }
        public PortsGetArguments(DeviceSignature item) : base(item) { }
        public PortsGetArguments(IEnumerable<DeviceSignature> items) : base(items) { }
    }

    [Name("nc_ports_get")]
    public class PortsGetResponse : EntityItems<NCPortDto>
    {
        public PortsGetResponse() : base() { }
        public PortsGetResponse(NCPortDto item) : base(item) { }
        public PortsGetResponse(IEnumerable<NCPortDto> items) : base(items) { }
    }
}
