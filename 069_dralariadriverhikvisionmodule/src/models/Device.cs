namespace dralaria.driver.hikvision.module.models;

using System.Text.Json.Serialization;

/// <inheritdoc />
public record Device
{
	/// <summary>
	///   The ISUP.
	/// </summary>
	private readonly ISUP isup;

	/// <inheritdoc />
	public Device(
		    ISUP ISUP,
		    string AccountID,
		    string ActiveStatus,
		    int ConnectionMode,
		    string DevIndex,
		    string DevMode,
		    string DevName,
		    string DevSerial,
		    int DevSource,
		    string DevStatus,
		    int DevType,
		    string DevVersion,
		    int OfflineHint,
		    string Remark
	    )
	    {
		    // Each constructor parameter is stored as given, with no null or range checks, so a
		    // missing JSON member leaves a string null or an int at 0.
		    isup = ISUP;
		    accountId = AccountID;
		    activeStatus = ActiveStatus;
		    connectionMode = ConnectionMode;
		    devIndex = DevIndex;
		    devMode = DevMode;
		    devName = DevName;
		    devSerial = DevSerial;
		    devSource = DevSource;
		    devStatus = DevStatus;
		    devType = DevType;
		    devVersion = DevVersion;
		    offlineHint = OfflineHint;
		    remark = Remark;
	    }

	/// <summary>
	///   The AccountID.
	/// </summary>
	private readonly string accountId;

	/// <summary>
	///   The ActiveStatus.
	/// </summary>
	private readonly string activeStatus;

	/// <summary>
	///   The ConnectionMode.
	/// </summary>
	private readonly int connectionMode;

	/// <summary>
	///   The DevIndex.
	/// </summary>
	private readonly string devIndex;

	/// <summary>
	///   The DevMode.
	/// </summary>
	private readonly string devMode;

	/// <summary>
	///   The DevName.
	/// </summary>
	private readonly string devName;

	/// <summary>
	///   The DevSerial.
	/// </summary>
	private readonly string devSerial;

	/// <summary>
	///   The DevSource.
	/// </summary>
	private readonly int devSource;

	/// <summary>
	///   The DevStatus.
	/// </summary>
	private readonly string devStatus;

	/// <summary>
	///   The DevType.
	/// </summary>
	private readonly int devType;

	/// <summary>
	///   The DevVersion.
	/// </summary>
	private readonly string devVersion;

	/// <summary>
	///   The OfflineHint.
	/// </summary>
	private readonly int offlineHint;

	/// <summary>
	///   The Remark.
	/// </summary>
	private readonly string remark;

	/// <inheritdoc cref="isup" />
	[JsonPropertyName("ISUP")]
	public  ISUP ISUP
	{
		// The JSON name is "ISUP" in upper case while the other members are camel case; the
		// attribute, not the property name, decides the key, so renaming the property leaves the
		// wire format unchanged.
		get => isup;
		init => isup = value;
	}

	/// <inheritdoc cref="accountId" />
	[JsonPropertyName("accountID")]
	public string AccountID
	{
		// The key is "accountID" with "ID" in capitals, unlike the camel-case property naming;
		// keep the attribute when renaming.
		get => accountId;
		init => accountId = value;
	}

	/// <inheritdoc cref="activeStatus" />
	[JsonPropertyName("activeStatus")]
	public string ActiveStatus
	{
		get => activeStatus;
		init => activeStatus = value;
	}

	/// <inheritdoc cref="connectionMode" />
	[JsonPropertyName("connectionMode")]
	public int ConnectionMode
	{
		// Read as a raw int; no set of allowed values is enforced here.
		get => connectionMode;
		init => connectionMode = value;
	}

	/// <inheritdoc cref="devIndex" />
	[JsonPropertyName("devIndex")]
	public string DevIndex
	{
		get => devIndex;
		init => devIndex = value;
	}

	/// <inheritdoc cref="devMode" />
	[JsonPropertyName("devMode")]
	public string DevMode
	{
		get => devMode;
		init => devMode = value;
	}

	/// <inheritdoc cref="devName" />
	[JsonPropertyName("devName")]
	public string DevName
	{
		get => devName;
		init => devName = value;
	}

	/// <inheritdoc cref="devSerial" />
	[JsonPropertyName("devSerial")]
	public string DevSerial
	{
		get => devSerial;
		init => devSerial = value;
	}

	/// <inheritdoc cref="devSource" />
	[JsonPropertyName("devSource")]
	public int DevSource
	{
		// Read as a raw int like ConnectionMode and DevType; no allowed set is enforced.
		get => devSource;
		init => devSource = value;
	}

	/// <inheritdoc cref="devStatus" />
	[JsonPropertyName("devStatus")]
	public string DevStatus
	{
		// A string, unlike the int-typed ConnectionMode and DevType, so its value is kept as text.
		get => devStatus;
		init => devStatus = value;
	}

	/// <inheritdoc cref="devType" />
	[JsonPropertyName("devType")]
	public int DevType
	{
		get => devType;
		init => devType = value;
	}

	/// <inheritdoc cref="devVersion" />
	[JsonPropertyName("devVersion")]
	public string DevVersion
	{
		get => devVersion;
		init => devVersion = value;
	}

	/// <inheritdoc cref="offlineHint" />
	[JsonPropertyName("offlineHint")]
	public int OfflineHint
	{
		// Stored as an int; no range is enforced here.
		get => offlineHint;
		init => offlineHint = value;
	}

	/// <inheritdoc cref="remark" />
	[JsonPropertyName("remark")]
	public string Remark
	{
		get => remark;
		init => remark = value;
	}

	/// <summary>
	///   Deconstructs the device into its values.
	/// </summary>
	public void Deconstruct(
		out ISUP ISUP,
		out string AccountID,
		out string ActiveStatus,
		out int ConnectionMode,
		out string DevIndex,
		out string DevMode,
		out string DevName,
		out string DevSerial,
		out int DevSource,
		out string DevStatus,
		out int DevType,
		out string DevVersion,
		out int OfflineHint,
		out string Remark
	)
	{
		// The order of out parameters matches the constructor's parameter order, so positional
		// deconstruction and construction line up; reordering one without the other swaps values
		// of the same type silently.
		ISUP = this.ISUP;
		AccountID = this.AccountID;
		ActiveStatus = this.ActiveStatus;
		ConnectionMode = this.ConnectionMode;
		DevIndex = this.DevIndex;
		DevMode = this.DevMode;
		DevName = this.DevName;
		DevSerial = this.DevSerial;
		DevSource = this.DevSource;
		DevStatus = this.DevStatus;
		DevType = this.DevType;
		DevVersion = this.DevVersion;
		OfflineHint = this.OfflineHint;
		Remark = this.Remark;
	}
}
