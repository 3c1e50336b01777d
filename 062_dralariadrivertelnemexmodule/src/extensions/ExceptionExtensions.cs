using dralaria.driver.telnemex.module.models.exceptions;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.telnemex.module.extensions
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// Maps known exception types to localized text; any other type yields an empty string, so
        /// callers may get an empty message.
        /// </summary>
        public static string GetExceptionLocalization(this Exception ex, IStringLocalizer localizer)
        {
            return ex switch
            {
                InvalidOperationException => (string)localizer["invalid_operation_exception"],
                FormatException => (string)localizer["format_exception"],
                ServerException => (string)localizer["server_exception"],
                HttpRequestException => (string)localizer["http_request_exception"],
                _ => string.Empty
            };

        }

    }

}
