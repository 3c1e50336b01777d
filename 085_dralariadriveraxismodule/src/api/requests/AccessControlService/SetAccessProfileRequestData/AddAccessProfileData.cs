using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.AccessControlService.SetAccessProfileRequestData;

/*
#########
PARAMTERS
#########
Name			With `SetAccessProfile`, this property of AccessProfile can be used when creating an AccessProfile. With `SetAccessProfileInfo` this propterty can also be used, but it will just edit the Name(!) of the AccessProfile
Description		A additional description as a string.
ValidFrom		Is a string and assumed to be of the format: YYYY-MM-DDThh:mm:ss - Timezones are currently not supported.
ValidTO			Is a string and assumed to be of the format: YYYY-MM-DDThh:mm:ss - Timezones are currently not supported.
Schedule		List of schedule names. All access points are calculated by "or". Use at least one schedule.
AccessPolicy	List of AccessPolicy elements.
Enabled			Enables or Disables the AccessProfile from being active.

######
Sample
######

// SetAccessProfile useable for creating and editing AccessProfiles
{
	"pacsaxis:SetAccessProfile": {
		"AccessProfile": [
			{
				"Name": "profileName",
				"Description": "profileDescription",
				"ValidFrom": "2023-01-02T17:17:46",
				"ValidTo": "2023-02-02T17:17:46",
				"Schedule": [
					"ScheduleToken",
					"ScheduleToken2"
				],
				"AccessPolicy": [
					{
						"AuthorizationProfile": [],
						"Attribute": [],
						"Schedule": [
							"standard_always"
						],
						"AccessPoint": "AccessPointToken"
					}
				],
				"Enabled": true
			}
		]
	}
}
*/
public record AddAccessProfileData
{
	/// <summary>
	/// Names below come from the JSON keys, so Schedules serializes as "Schedule" and
	/// AccessPolicies as "AccessPolicy".
	/// </summary>
	[JsonPropertyName("Name")] public string Name { get; set; } = string.Empty;

	[JsonPropertyName("Description")] public string Description { get; set; } = string.Empty;

	/// <summary>
	/// ValidFrom and ValidTo default to empty strings, so they are still sent, as "", when unset.
	/// </summary>
	[JsonPropertyName("ValidFrom")] public string ValidFrom { get; set; } = string.Empty;

	[JsonPropertyName("ValidTo")] public string ValidTo { get; set; } = string.Empty;

	[JsonPropertyName("Schedule")] public List<string> Schedules { get; set; } = [];

	[JsonPropertyName("AuthenticationProfile")]
	public List<object> AuthenticationProfile { get; set; } = [];

	[JsonPropertyName("Attribute")] public List<object> Attribute { get; set; } = [];

	[JsonPropertyName("AccessPolicy")] public List<AddAccessPolicy> AccessPolicies { get; set; } = [];

	/// <summary>
	/// New profiles are enabled unless a caller sets this to false.
	/// </summary>
	[JsonPropertyName("Enabled")] public bool Enabled { get; set; } = true;


	/// <summary>
	/// Builds a profile with exactly one schedule and one policy for one access point; ValidFrom
	/// and ValidTo stay empty.
	/// </summary>
	public static AddAccessProfileData Create(string name, string intellectUid, string scheduleToken,
		string accessPointToken)
	{
		return new AddAccessProfileData(name, intellectUid, scheduleToken, accessPointToken);
	}

	private AddAccessProfileData(string name, string intellectUid, string scheduleToken, string accessPointToken)
	{
		// The lists start empty from their initializers, so Clear only keeps this at exactly one
		// entry each.
		AccessPolicies.Clear();
		AccessPolicies.Add(new AddAccessPolicy(accessPointToken));
		Name = name;
		// The intellectUid is stored in Description, which makes Description the place to look for
		// it when reading profiles back.
		Description = intellectUid;
		Schedules.Clear();
		Schedules.Add(scheduleToken);
	}
}
