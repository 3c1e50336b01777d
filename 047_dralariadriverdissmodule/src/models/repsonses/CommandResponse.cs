/*
 * Command reply with its access id, a numeric result code and an error message text.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.diss.module.models.repsonses;

public record CommandResponse([property: JsonPropertyName("access_id")] int AccessId,
    [property: JsonPropertyName("result")] int ResultCode,
    [property: JsonPropertyName("error_msg")] string ErrorMessage);
