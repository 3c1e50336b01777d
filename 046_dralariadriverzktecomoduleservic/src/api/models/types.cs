/*
 * Declares value-type records passed through the API layer for device states, events, time-zone
 * intervals, biometrics, cards and connection state, with helpers that filter bio parts and format
 * card numbers.
 */
using dralaria.driver.zkteco.module.services.repository.models;

namespace dralaria.driver.zkteco.module.services.api.models;
public record struct StatesContainer(
    string[] DoorStatus,
    string[] SensorStatus,
    string[] RelayStatus,
    string[][] AlarmStatus);

public record struct GetIpEvent(
    string Serial,
    string InternalType,
    string EventCode,
    string LocalizedCode,
    string LocalizedDescription);

public record struct ApiInterval(
    string Id,
    int DayIndex,
    TimeOnly Begin,
    TimeOnly End);

public record struct ApiTimeZone(
    string Id,
    ApiInterval[] Intervals);

public record struct ZkFingerPrint(
    int Index,
    string FingerBase64);

public record struct ZkFace(
    string FaceBase64);

public record struct ZkMultiBioData(
    ZkTecoBioData[] Parts)
{
    /// <summary>
    /// Builds a new array on each access, holding only the parts whose Type is 8; a null Parts
    /// makes Where throw.
    /// </summary>
    public ZkTecoBioData[] GetPalm => [.. Parts.Where(x => x.Type == 8)];
}
public record struct ProximityCard(
    ulong Card)
{
    /// <summary>
    /// Lowercase hex with no prefix or padding, so 255 gives "ff".
    /// </summary>
    public string GetHex()
    {
        return Card.ToString("x");
    }
    public string GetDigit()
    {
        return Card.ToString();
    }
}

public record struct ApiConnectionState(
    string Serial, 
    bool IsConnected);
