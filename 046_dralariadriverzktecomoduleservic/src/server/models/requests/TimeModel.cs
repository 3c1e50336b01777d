/*
 * Reports server time and time zone on one comma-separated line, without the "C:{Id}:" prefix that
 * the indexed time command carries.
 */
using dralaria.driver.zkteco.module.services.server.extensions;

namespace dralaria.driver.zkteco.module.services.server.models.requests;

public record struct TimeModel(
    DateTime Time) : IPushMessage
{
    public string GetCommand() =>
        $"DateTime={ZKTimeConverter.OldEncodeTime(Time)},ServerTZ={ZKTimeConverter.GetServerTZ()}";
}
