/*
 * Argument and result wrappers for nc_port_commands. The request holds NCPortCommandDto items, and
 * the response holds NCPortCommandResultType values.
 */
using System.Collections.Generic;

using Brivimex;
using Brivimex.Service.NCPort.Dto;

namespace Brivimex.Service.NCPort.Commands
{
    [Name("nc_port_commands")]
    public class PortCommandsArguments : EntityItems<NCPortCommandDto>
    {
        public PortCommandsArguments() : base() { }
        public PortCommandsArguments(NCPortCommandDto item) : base(item) { }
        public PortCommandsArguments(IEnumerable<NCPortCommandDto> items) : base(items) { }
    }
        
    /// <summary>
    /// Shares the command name with the argument class, so both bind to the same command.
    /// </summary>
    [Name("nc_port_commands")]
    public class PortCommandsResponse : EntityItems<NCPortCommandResultType>
    {
        public PortCommandsResponse() : base() { }
        public PortCommandsResponse(NCPortCommandResultType item) : base(item) { }
        public PortCommandsResponse(IEnumerable<NCPortCommandResultType> items) : base(items) { }
    }
}
