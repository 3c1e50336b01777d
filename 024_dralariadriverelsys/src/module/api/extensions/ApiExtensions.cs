/*
 * Turns a response envelope into an ApiResult. It succeeds only when the changes response reports
 * Result true. Otherwise it returns a failure whose message is localized from the error code, and
 * logs that code.
 */
using dralaria.driver.elsys.module.consts;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.elsys.module.api.extensions;

using dralaria.driver.elsys.module.api.api_models;
using dralaria.driver.elsys.module.api.models;
using Microsoft.Extensions.Logging;

internal static class ApiExtensions
{
    public static ApiResult<ResponseEnvelope> AsApiResult(
        this ResponseEnvelope response,
        ILogger logger,
        IStringLocalizer localizer)
    {
        if (response?.Body?.ChangesResponse?.Result != true)
        {
            if (response?.Body?.ChangesResponse?.ErrCode is { } code)
            {
                logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to send request. ErrCode: {code}",
                    "ElsysApi", code);

                // For code 5, the key err_code_{0} is formatted with 5. If that gives blank text,
                // the message becomes the generic err_code text followed by " : 5".
                string message = localizer["err_code_{0}", code];
                if (string.IsNullOrWhiteSpace(message))
                    message = $"{localizer["err_code"]} : {code}";

                return ApiResult<ResponseEnvelope>.Fail(message);
            }

            return ApiResult<ResponseEnvelope>.Fail("");
        }

        return ApiResult<ResponseEnvelope>.Success(response);
    }
}
