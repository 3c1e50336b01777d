using System.Json.Serialization;
using System;
using Newtonsoft.Json;

namespace Brivimex.LogicalDevice
{
  /// <summary>
  /// Request body for access verification. The identifier, timestamp and object signature are
  /// marked JsonRequired, so deserialization fails when any of them is absent; direction, schedule
  /// and rules may be left out.
  /// </summary>
  public class AccessVerifyRequest
  {
    #region Properties (5)

    /// <summary>
    /// On optionally Direction supported access units, the Direction of
    /// movement. In "out" direction, the supplied credentials are not evaluated.
    /// If the LockAccess state is not OpenAccess, access is granted immediately.
    /// When this property is not supplied, the System assumes an "in"
    /// direction.
    /// </summary>
    [JsonProperty(PropertyName = "direction")]
    public AccessControl.Direction? Direction { get; set; }

    /// <summary>
    /// A unique identifier representing a user, for which the verification
    /// is performed. The Type field of the Identifier determines how to handle 
    /// the Value field.
    /// </summary>
    [JsonProperty(PropertyName = "identifier"), JsonRequired]
    public AccessControl.Identifier Identifier { get; set; }

    /// <summary>
    /// Timestamp used for schedule verification. This allows an independent server.
    /// to verify agains the time in a different timezone.
    /// </summary>
    [JsonProperty(PropertyName = "timestamp"), JsonRequired]
    public NodaTime.LocalDateTime Timestamp { get; set; }

    /// <summary>
    /// A schedule that should be used instead of System::AccessVerificationSchedule. 
    /// </summary>
    [JsonProperty(PropertyName = "schedule")]
    public Brivimex.Schedule.AccessSchedule Schedule { get; set; }

    /// <summary>
    /// Rules Is an optional text item formated according to the Brivimex.API standards.
    /// Currently used to expand on the Schedule property. 
    /// </summary>
    [JsonProperty("rules")]
    public Newtonsoft.Json.Linq.JRaw Rules { get; set; }
    #endregion Properties
    #region Properties (1)

    /// <summary>
    /// A text item that can be submitted for verification, that matches the
    /// object's pre-configured signature. If the signature does not match, access will
    /// be denied. 
    /// </summary>
    [JsonProperty(PropertyName = "object_signature"), JsonRequired]
    public string ObjectSignature { get; set; }
    #endregion Properties
  }
  /// <summary>
  /// Result of an access verification. Identifier, result and object signature are JsonRequired;
  /// data and rules are carried as raw JSON text and are not parsed into objects here.
  /// </summary>
  public class AccessVerifyResult
  {
    #region Properties (6)

    /// <summary>
    /// Supplementary data that was primarily intended for internal use of this specific resource only.
    /// A third party may ignore this. Sent as an escaped json object. Client receives a text response.
    /// </summary>
    [JsonProperty("data")]
    public Newtonsoft.Json.Linq.JRaw Data { get; set; }

    /// <summary>
    /// A unique identifier after normalization, for which the verification was performed.
    /// </summary>
    [JsonProperty(PropertyName = "identifier"), JsonRequired]
    public AccessControl.Identifier Identifier { get; set; }

    /// <summary>
    /// A list of reasons that informs why the access result was obtained. An operator may send
    /// this as a reply to an error message for a user. A list of machine readable reason codes
    /// will be perpared at a later date.
    /// </summary>
    [JsonProperty(PropertyName = "reasons")]
    public System.StringCollection Reasons { get; set; }

    /// <summary>
    /// The schedule that was used to determine the AccessState.
    /// </summary>
    [JsonProperty(PropertyName = "schedule")]
    public Brivimex.Schedule.AccessSchedule Schedule { get; set; }

    /// <summary>
    /// Rules Is an optional text item formated according to the Brivimex.API standards.
    /// Currently used to expand on the Schedule property. 
    /// </summary>
    [JsonProperty("rules")]
    public Newtonsoft.Json.Linq.JRaw Rules { get; set; }

    /// <summary>
    /// The result of the access verification.
    /// </summary>
    [JsonProperty(PropertyName = "result"), JsonRequired]
    public AccessVerifyResultType Result { get; set; }
    #endregion Properties

    #region Properties (1)

    /// <summary>
    /// A text item that was used for verification matching the
    /// object's pre-configured signature was a match. If the signature does not match, access will
    /// is denied. 
    /// </summary>
    [JsonProperty(PropertyName = "object_signature"), JsonRequired]
    public string ObjectSignature { get; set; }
    #endregion Properties
  }
}
