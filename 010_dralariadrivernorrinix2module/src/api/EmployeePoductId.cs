/*
 * Immutable employee record mapped from JSON, where department, contact list and blocked flag may
 * be null.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.norrinix2.module.api
{
    /// <summary>
    /// The productId JSON field lands in employeeId, a string kept apart from the integer id field.
    /// </summary>
    public record EmployeePoductId(
        [property: JsonPropertyName("id")] int id,
        [property: JsonPropertyName("name")] string name,
        [property: JsonPropertyName("departmentId")] int? departmentId,
        [property: JsonPropertyName("contactDetails")] IReadOnlyList<ContactDetail> contactDetails,
        [property: JsonPropertyName("isBlocked")] bool? isBlocked,
         [property: JsonPropertyName("productId")] string employeeId
    );
}
