/*
 * Declares the JSON payload shapes for the license commands. Argument classes hold what a caller
 * sends and response classes hold what comes back, and each carries a Name equal to a command
 * constant in LicenseManagerAPI or LicenseProviderAPI. The byte[] payloads chain by shape: a
 * created request matches a send command's Request, and a send's Response matches
 * LicenseInstallArguments.Response. The empty response classes only derive from the generic
 * EntityItem or EntityModification bases over the license type.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Service.LicenseManager.Commands;

[Name("license_activate")]
public class LicenseActivateArguments
{
    /// <summary>
    /// With Required.Always, Newtonsoft rejects the payload when serial is absent or null, while
    /// Customer below has no such rule and may be left out.
    /// </summary>
    [JsonProperty(PropertyName = "serial", Required = Required.Always)]
    public string Serial { get; set; }

    [JsonProperty(PropertyName = "customer")]
    public Brivimex.License.LicenseCustomer Customer { get; set; }
}

[Name("license_activate")]
public class LicenseActivateResponse : EntityModification<Brivimex.License.License>
{}

[Name("license_create_activation_request")]
public class LicenseCreateActivationRequestResponse
{
    [JsonProperty(PropertyName = "request", Required = Required.Always)]
    public byte[] Request { get; set; }
}

[Name("license_create_update_request")]
public class LicenseCreateUpdateRequestResponse
{
    [JsonProperty(PropertyName = "request", Required = Required.Always)]
    public byte[] Request { get; set; }
}

[Name("license_feature_check_limit")]
public class LicenseFeatureCheckLimitArguments
{
    [JsonProperty(PropertyName = "feature", Required = Required.Always)]
    public Brivimex.License.LicenseFeatureType Feature { get; set; }

    [JsonProperty(PropertyName = "limit", Required = Required.Always)]
    public uint Limit { get; set; }
}

[Name("license_features_check")]
public class LicenseFeaturesCheckArguments
{
    /// <summary>
    /// An empty list still passes Required.Always, which rejects only a missing or null value.
    /// </summary>
    [JsonProperty(PropertyName = "features", Required = Required.Always)]
    public List<Brivimex.License.LicenseFeatureType> Features { get; set; }
}

[Name("license_get")]
public class LicenseGetResponse : EntityItem<Brivimex.License.License>
{}

[Name("license_install")]
public class LicenseInstallArguments
{
    /// <summary>
    /// Newtonsoft reads and writes byte[] as a base64 string, so the JSON field holds text rather
    /// than a number array.
    /// </summary>
    [JsonProperty(PropertyName = "response", Required = Required.Always)]
    public byte[] Response { get; set; }
}

[Name("license_install")]
public class LicenseInstallResponse : EntityModification<Brivimex.License.License>
{}

/// <summary>
/// The Name keeps the leading $ of the LicenseRemove constant it pairs with.
/// </summary>
[Name("$license_remove")]
public class LicenseRemoveResponse : EntityItem<Brivimex.License.License>
{}

[Name("license_send_activation_request")]
public class LicenseSendActivationRequestArguments
{
    [JsonProperty(PropertyName = "serial", Required = Required.Always)]
    public string Serial { get; set; }

    [JsonProperty(PropertyName = "request", Required = Required.Always)]
    public byte[] Request { get; set; }

    [JsonProperty(PropertyName = "customer")]
    public Brivimex.License.LicenseCustomer Customer { get; set; }
}

[Name("license_send_activation_request")]
public class LicenseSendActivationRequestResponse
{
    [JsonProperty(PropertyName = "response", Required = Required.Always)]
    public byte[] Response { get; set; }
}

[Name("license_send_update_request")]
public class LicenseSendUpdateRequestArguments
{
    [JsonProperty(PropertyName = "request", Required = Required.Always)]
    public byte[] Request { get; set; }
}

[Name("license_send_update_request")]
public class LicenseSendUpdateRequestResponse
{
    [JsonProperty(PropertyName = "response", Required = Required.Always)]
    public byte[] Response { get; set; }
}

[Name("license_update")]
public class LicenseUpdateResponse : EntityModification<Brivimex.License.License>
{}
