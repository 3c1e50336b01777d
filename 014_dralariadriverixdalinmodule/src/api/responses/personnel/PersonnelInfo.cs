/*
 * Holds one personnel record with settable properties, where nullable members may be absent. As a
 * record it compares by value, but its array members compare by reference only.
 */
namespace dralaria.driver.ixdalin.module.api.responses.personnel;

public record PersonnelInfo
{
    public int ID { get; set; }
    public string UserName { get; set; }
    public string? FC { get; set; }
    public string? CN { get; set; }
    public string? EncodeNumber { get; set; }
    public int? WiegandLength { get; set; }
    public int? CardFmtID { get; set; }
    public string? ImageData { get; set; }
    public int? DepartmentID { get; set; }
    public string PIN { get; set; }
    public string? Email { get; set; }
    /// <summary>
    /// The constructor leaves ModifyTime, TokenStartTime and TokenEndTime unset, so they stay
    /// DateTime.MinValue until assigned.
    /// </summary>
    public DateTime ModifyTime { get; set; }
    public int EncodeNumberRule { get; set; }
    public int? AccessLevelID { get; set; }
    public DateTime TokenStartTime { get; set; }
    public DateTime TokenEndTime { get; set; }
    public int[] RecognitionModes { get; set; }
    public byte[]? LeftFingerprintData { get; set; }
    public byte[]? RightFingerprintData { get; set; }
    public int State { get; set; }
    public bool EnableRelay { get; set; }
    public int? PersonnelDownloadState { get; set; }
    public int? FPAccessLevelID { get; set; }
    public string? FPAccessLevelName { get; set; }
    public string? Custom1 { get; set; }
    public string? CardFmtName { get; set; }
    public string? DepartmentName { get; set; }
    public string? AccessLevelName { get; set; }

    /// <summary>
    /// Gives UserName and PIN empty strings and RecognitionModes an empty array, so a new instance
    /// holds no null in these non-nullable members.
    /// </summary>
    public PersonnelInfo()
    {
        UserName = string.Empty;
        PIN = string.Empty;
        RecognitionModes = [];
    }
}
