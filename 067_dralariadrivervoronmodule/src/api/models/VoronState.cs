/*
 * Groups small value records for states, connection status and raw transport event text.
 */
namespace dralaria.driver.voron.module.api.models
{
    public record struct VoronState(int RubezhId, int ZoneId, int[] State);

    public record struct VoronChanelState(string State);

    public record struct ApiConnectionState(bool IsConnected);

    public record struct TransportEvent(string Data);
  
}
