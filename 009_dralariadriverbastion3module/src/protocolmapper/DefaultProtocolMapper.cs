/*
 * Fallback mapper for driver id 0 that treats every device type alike: each one maps to the
 * generic device object, and event text comes only from the kind-based fallback.
 */
using dralaria.driver.bastion3.module.consts;
using TelnoLio.Taurus.Roles.BWebApi.Grpc.Messages.Services;
using System.Collections.Concurrent;

namespace dralaria.driver.bastion3.module.protocolmapper;

public class DefaultProtocolMapper : ProtocolMapperBase
{
    public override int DriverId => 0;

    public override string GetInternalType(int deviceType) => Bastion3Consts.OBJ_BASTION_DEVICE;

    public override string GetEventString(int deviceType, MessageKind kind, int messageCode) =>
        GetFallbackEventString(kind);

    /// <summary>
    /// Returns -1 for every action, so this mapper offers no command code.
    /// </summary>
    public override int GetCommandCode(int deviceType, string actionId) => -1;
}
