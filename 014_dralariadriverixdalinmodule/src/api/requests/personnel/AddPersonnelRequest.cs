namespace dralaria.driver.ixdalin.module.api.requests.personnel;

/// <summary>
/// Add personnel request object
/// </summary>
/// <param name="token">Authorization token</param>
public record AddPersonnelRequest : BaseRequest
{
    /// <summary>
    /// The constructor only passes the token to the base, and every field is filled through its
    /// setter. Email, EncodeNumber, FC, CN, both fingerprint arrays, ImageFeature and Custom1 start
    /// as null despite their non-nullable types. TokenStartTime and TokenEndTime start at
    /// DateTime.MinValue, and ImageData and RecognitionModes start empty. Callers must set whatever
    /// the controller needs. UpdatePersonnelRequest inherits these same defaults.
    /// </summary>
    public AddPersonnelRequest(string token) : base(token)
    {
    }

    /// <summary>
    /// Personnel's e-mail address
    /// </summary>
    public string Email { get; set; } = null!;

    /// <summary>
    /// Personnel's department ID
    /// </summary>
    public int DepartmentID { get; set; } = 0;

    /// <summary>
    /// Personnel's user name
    /// </summary>
    public string UserName { get; set; } = string.Empty;

    /// <summary>
    /// Personnel's card encode number
    /// </summary>
    public string EncodeNumber { get; set; } = null!;

    /// <summary>
    /// Personnel's card weigeand length
    /// </summary>
    public int? WiegandLength { get; set; } = 0;

    /// <summary>
    /// Personnel's PIN
    /// </summary>
    public string PIN { get; set; } = string.Empty;

    /// <summary>
    /// Personnel's iamge
    /// </summary>
    public byte[] ImageData { get; set; } = [];

    /// <summary>
    /// Personnel's card facility code
    /// </summary>
    public string FC { get; set; } = null!;

    /// <summary>
    /// Personnel's card Cn code
    /// </summary>
    public string CN { get; set; } = null!;

    /// <summary>
    /// Personnel's card format ID code
    /// </summary>
    public int? CardFmtID { get; set; } = null!;

    /// <summary>
    /// Personnel's access level ID
    /// </summary>
    public int? AccessLevelID { get; set; } = default;

    /// <summary>
    /// Personnel's token start time
    /// </summary>
    public DateTime TokenStartTime { get; set; } = default;

    /// <summary>
    /// Personnel's token end time
    /// </summary>
    public DateTime TokenEndTime { get; set; } = default;

    /// <summary>
    /// Personnel's recognition mode
    /// </summary>
    public int[] RecognitionModes { get; set; } = new int[0];

    /// <summary>
    /// Personnel's enable relay true|false
    /// </summary>
    public bool EnableRelay { get; set; } = false;

    /// <summary>
    /// Personnel's fingerprint data
    /// </summary>
    public byte[] LeftFingerprintData { get; set; } = null!;

    /// <summary>
    /// Personnel's fingerprint data
    /// </summary>
    public byte[] RightFingerprintData { get; set; } = null!;

    /// <summary>
    /// Personnel's iamge feature
    /// </summary>
    public object ImageFeature { get; set; } = null!;

    /// <summary>
    /// Personnel's custom 1 group ID
    /// </summary>
    public string Custom1 { get; set; } = null!;

    /// <summary>
    /// Api request URL to the controller unit
    /// </summary>
    public override string Url => "/Api/Personnel/AddPersonnelInfo";
}
