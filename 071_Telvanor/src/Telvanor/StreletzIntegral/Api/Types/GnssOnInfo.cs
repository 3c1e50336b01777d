/*
 * Carries a connection id and the required GnssOn flag.
 */
using Telvanor.StreletzIntegral.Api.Types;

namespace Telvanor.StreletzIntegral.Api.Types;

public class GnssOnInfo
{
    public required string ConnectionId { get; set; }
    public required bool GnssOn { get; set; }
}
