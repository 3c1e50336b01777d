/*
 * Turns an exception into a localized user message chosen by its runtime type, with keys taken
 * from TelnemexConsts.
 */
using dralaria.driver.telnemex.module.models.exceptions;
using Microsoft.Extensions.Localization;
using dralaria.driver.telnemex.module.consts;

namespace dralaria.driver.telnemex.module.extensions
{
    public static class ExceptionExtensions
    {
        public static string GetExceptionLocalization(this Exception ex, IStringLocalizer localizer)
        {
            // Arms are tested in order, so a subclass of a listed type gets that type's text. Any
            // other exception yields an empty string instead of a localized message.
            return ex switch
            {
                InvalidOperationException => (string)localizer[TelnemexConsts.INVALID_OPERATION_EXCEPTION],
                FormatException => (string)localizer[TelnemexConsts.FORMAT_EXCEPTION],
                ServerException => (string)localizer[TelnemexConsts.SERVER_EXCEPTION],
                HttpRequestException => (string)localizer[TelnemexConsts.HTTP_REQUEST_EXCEPTION],
                _ => string.Empty
            };

        }

    }

}
