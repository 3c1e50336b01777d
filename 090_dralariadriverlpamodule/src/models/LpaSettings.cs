/*
 * Holds the settings and option types used by the module: server connection credentials,
 * per-terminal volume and name updates, an upload result and timing options. The terminal update
 * classes serialize into string dictionaries with short keys, where "tid" carries the terminal id.
 * TerminalVolumeSettings keeps its id private and exposes it only through that dictionary. IsValid
 * range-checks the four volume strings.
 */
using dralaria.driver.lpa.module.helpers;

namespace dralaria.driver.lpa.module.models;

public record ConnectionSettings(string ServerAddress, string ServerPort, string Username, string Password);

public class TerminalVolumeSettings
{
    private readonly int _id;

    public string BroadcastInputVolume { get; private set; }
    public string BroadcastOutputVolume { get; private set; }
    public string IntercomInputVolume { get; private set; }
    public string IntercomOutputVolume { get; private set; }

    public TerminalVolumeSettings(
        int id,
        string broadcastInputVolume,
        string broadcastOutputVolume,
        string intercomInputVolume,
        string intercomOutputVolume
    )
    {
        _id = id;
        BroadcastInputVolume = broadcastInputVolume;
        BroadcastOutputVolume = broadcastOutputVolume;
        IntercomInputVolume = intercomInputVolume;
        IntercomOutputVolume = intercomOutputVolume;
    }

    /// <summary>
    /// All four volumes must parse as integers from 0 to 15 inclusive: "15" passes, while "16",
    /// "-1", "" or "loud" fail.
    /// </summary>
    public bool IsValid()
    {
        return isValidVolume(BroadcastInputVolume) && isValidVolume(BroadcastOutputVolume) && isValidVolume(IntercomInputVolume) && isValidVolume(IntercomOutputVolume);
    }

    private bool isValidVolume(string volume)
    {
        if(int.TryParse(volume, out int volumeValue)){
            if(volumeValue < 0 || volumeValue > 15)
                return false;
            return true;
        }
        return false;
    }
    /// <summary>
    /// The volumes are copied as given, so this method does no range check of its own; out-of-range
    /// strings pass through unless IsValid was checked.
    /// </summary>
    public Dictionary<string, string> ToDictionary()
    {
        return new Dictionary<string, string>
        {
            {"tid", _id.ToString()},
            { "tbcoutv", BroadcastOutputVolume },
            { "tbcinv", BroadcastInputVolume },
            { "ttalkoutv", IntercomOutputVolume },
            { "ttalkinv", IntercomInputVolume }
        };
    }
}

public class TerminalNameSettings
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// Id is written as its decimal string under "tid" and Name unchanged under "tname".
    /// </summary>
    public Dictionary<string, string> ToDictionary(){
        return new Dictionary<string, string>
        {
            {"tid", Id.ToString()},
            { "tname", Name }
        };
    }
}

public record UploadFileResult(string FileName, bool IsSuccess);

/// <summary>
/// No defaults are set and nothing validates the values, so an unset option reads as 0 seconds.
/// </summary>
public class LpaOptions
{
    public int HttpTimeoutInSeconds { get; set; }
    public int StateUpdateIntervalInSeconds { get; set; }
    public int ReadAlarmsIntervalInSeconds { get; set; }
}
