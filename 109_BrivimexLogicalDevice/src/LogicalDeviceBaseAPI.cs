/*
 * Shared base for device endpoints: SignatureBase is the /dev/{name} pattern each endpoint
 * attribute uses, and Signature holds it as an EndpointSignature.
 */
using Brivimex.API;

namespace Brivimex.LogicalDevice
{
  /// <summary>
  /// Common logical device API.
  /// </summary>
  public abstract class LogicalDeviceBaseAPI
  {
    #region Constants (1)

    public const string SignatureBase = "/dev/{name}";

    #endregion Constants

    #region Properties (1)

    public static readonly EndpointSignature Signature = SignatureBase;

    #endregion Properties
  }
}
