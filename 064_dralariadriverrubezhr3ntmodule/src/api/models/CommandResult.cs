namespace dralaria.driver.rubezh_r3_nt.module.api.models;

/// <summary>
/// The server's answer to a command: an empty Message means it was taken.
/// </summary>
public class CommandResult
{
    public int StatusCode { get; set; }
    public string Data { get; set; } = string.Empty;
    public string Message { get; set; } = string.Empty;
}
