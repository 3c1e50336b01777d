/*
 * Abstract base for protocol mappers: subclasses supply the driver id, type names, event names and
 * command codes, and this class supplies an empty default command parameter and a kind-based
 * fallback event name.
 */
using dralaria.primitives.poco.interfaces;
using TelnoLio.Taurus.Roles.BWebApi.Grpc.Messages.Services;

namespace dralaria.driver.bastion3.module.protocolmapper;

public abstract class ProtocolMapperBase : IProtocolMapper
{
    public abstract int DriverId { get; }

    public abstract string GetInternalType(int deviceType);

    public abstract string GetEventString(int deviceType, MessageKind kind, int messageCode);

    public abstract int GetCommandCode(int deviceType, string actionId);

    public virtual string GetCommandParameter(string actionId, ISettings actionSettings) => string.Empty;

    /// <summary>
    /// Kinds other than Alarm and Fault, Info included, yield INFO.
    /// </summary>
    protected string GetFallbackEventString(MessageKind kind)
    {
        return kind switch
        {
            MessageKind.Alarm => "ALARM",
            MessageKind.Fault => "FAULT",
            MessageKind.Info => "INFO",
            _ => "INFO"
        };
    }
}
