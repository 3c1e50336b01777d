/*
 * Event payload listing discovered ports as NCPortDto items, built empty, from one item or from a
 * sequence.
 */
using System.Collections.Generic;


namespace Brivimex.Service.NCPort.Events
{
    [Name("nc_ports_discovered")]
    public class PortsDiscoveredEvent : EntityItems<NCPortDto>
    {
        public PortsDiscoveredEvent() : base() { }
        public PortsDiscoveredEvent(NCPortDto item) : base(item) { }
        public PortsDiscoveredEvent(IEnumerable<NCPortDto> items) : base(items) { }
    }
}
