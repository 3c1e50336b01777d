/*
 * Interprets BioSmart driver exceptions. It decides from the SDK error code whether a failure
 * calls for reconnecting, and it builds localized error messages for both driver exception types.
 */
using Microsoft.Extensions.Localization;
using dralaria.driver.biosmart2.module.exceptions;
using dralaria.driver.biosmart2.module.dsdk;

namespace dralaria.driver.biosmart2.module.extensions;

internal static class ExceptionsExtensions
{
    /// <summary>
    /// ErrorCode is cast to the SDK error enum. The listed errors return true. Any other code,
    /// including values the enum does not define, returns false.
    /// </summary>
    internal static bool IsNeedToReconnect(this BioSmartException ex)
    {

        return (DeviceSDK.BSSDKErrors)ex.ErrorCode switch
        {
            DeviceSDK.BSSDKErrors.DSDK_ERR_TIMEOUT => true,
            DeviceSDK.BSSDKErrors.DSDK_ERR_NOT_FOUND => true,
            DeviceSDK.BSSDKErrors.DSDK_ERR_NOT_CONNECTED => true,
            DeviceSDK.BSSDKErrors.DSDK_ERR_MEM => true,
            DeviceSDK.BSSDKErrors.DSDK_ERR_CONNECTION_ERROR => true,
            DeviceSDK.BSSDKErrors.DSDK_ERR_CHILD_NOT_FOUND => true,
            DeviceSDK.BSSDKErrors.DSDK_ERR_EXISTS => true,
            DeviceSDK.BSSDKErrors.DSDK_ERR_AUTH => true,
            DeviceSDK.BSSDKErrors.DSDK_ERR_RESOURCE_BUSY => true,
            _ => false,
        };
    }

    internal static string GetErrorMessage(this BioSmartException ex, IStringLocalizer localizer)
    {
        var simpleTextErrorCode = (string)localizer["simple_text_error_code"]!;
        var simpleTextPort = (string)localizer["simple_text_port"]!;
        var simpleTextIp = (string)localizer["simple_text_ip"]!;
        var simpleTextSerial = (string)localizer["simple_text_serial"]!;

        // The resource key pads the code to four digits, so code 12 looks up "error_code_0012".
        var errorCodeText = (string)localizer["error_code_" + ex.ErrorCode.ToString("D4")]!;

        return $"{errorCodeText}. {simpleTextErrorCode}: {ex.ErrorCode}, {simpleTextIp}: {ex.ControllerIp}, {simpleTextPort}: {ex.ControllerPort}, {simpleTextSerial}: {ex.SerialNumber}";
    }

    /// <summary>
    /// The message holds only the localized not-found text and the serial number, with no error
    /// code.
    /// </summary>
    internal static string GetErrorMessage(this BioSmartObjectNotFoundException ex, IStringLocalizer localizer)
    {
        var simpleTextErrorCode = (string)localizer["simple_text_not_found_unit"]!;
        return $"{simpleTextErrorCode}: {ex.SerialNumber}";
    }
}
