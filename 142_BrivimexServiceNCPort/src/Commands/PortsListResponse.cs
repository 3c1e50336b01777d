/*
 * Response wrapper for nc_ports_list holding NCPortDto items, built empty, from one item or from a
 * sequence.
 */
using System.Collections.Generic;


namespace Brivimex.Service.NCPort.Commands
{
    [Name("nc_ports_list")]
    public class PortsListResponse : EntityItems<NCPortDto>
    {
        public PortsListResponse() : base() { }
        public PortsListResponse(NCPortDto item) : base(item) { }
        public PortsListResponse(IEnumerable<NCPortDto> items) : base(items) { }
    }
}
