/*
 * Encodes zone, sensor and command identifiers as comma-separated text.
 */
namespace dralaria.driver.voron.module.api.models;


public record struct TransportCommand(int Zone, int Sensor, int CommandId) : IVoronCommand
{
    public string GetCommand()
    {
        // For example, zone 3, sensor 5 and command 2 yield "3,5,2".
        return $"{Zone},{Sensor},{CommandId}";
    }
    public static TransportCommand Create(int zone, int sensor, int commandId)
    {
        return new TransportCommand(zone, sensor, commandId);
    }
}
