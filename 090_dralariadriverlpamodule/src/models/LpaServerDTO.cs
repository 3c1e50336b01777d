/*
 * Server version details; the constructor derives success from the three version strings.
 */
using dralaria.driver.lpa.module.extensions;
using System.Text.Json.Serialization;

namespace dralaria.driver.lpa.module.models;

public record LpaServerDTO : BaseLpaDTO, IGetLpaObject
{
	[JsonPropertyName("sipver")]
	public string SipVersion { get; set; } = string.Empty;

	[JsonPropertyName("sdkVer")]
	public string SdkVersion { get; set; } = string.Empty;

	[JsonPropertyName("nasver")]
	public string NasVersion { get; set; } = string.Empty;

	public LpaServerDTO(string sipVersion, string sdkVersion, string nasVersion)
	{
		SipVersion = sipVersion;
		SdkVersion = sdkVersion;
		NasVersion = nasVersion;

		// Res is 0 only when all three are null or whitespace, e.g. ("", " ", null); any non-blank
		// one gives 1.
		Res = string.IsNullOrWhiteSpace(sipVersion) && string.IsNullOrWhiteSpace(sdkVersion) && string.IsNullOrWhiteSpace(nasVersion) ? 0 : 1;
	}

	/// <summary>
	/// The id never depends on fields; it is ToServerId(0).
	/// </summary>
	public string GetObjectId() => LpaIdExtensions.ToServerId(0);
}
