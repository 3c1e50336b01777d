/*
 * Declares the abstract device-manager API endpoint named "dtr_manager" at "/sys/dtr", with a
 * localized title and description; Signature exposes that base path as an EndpointSignature.
 */
using Brivimex.API;
using Brivimex.Device.Manager;
using Brivimex.Service.DtrHost.Resources;

namespace Brivimex.Service.DtrHost;

[ApiEndpoint(Name, SignatureBase)]
[TitleLocalized(typeof(DtrManagerAPITitle))]
[DescriptionLocalized(typeof(DtrManagerAPIDescription))]
public abstract class DtrManagerAPI : DeviceManagerBaseAPI
{
    public const string Name = "dtr_manager";
    public const string SignatureBase = "/sys/dtr";

    public static readonly EndpointSignature Signature = SignatureBase;
}
