/*
 * Returns the person's email, or the given default when that email is null or empty.
 */
using dralaria.boilerplate.data.model;

namespace dralaria.driver.solderel.module.utils;

public static class PersonExtensions
{
    public static string GetEmail(this Person person, string defaultValue) =>
        person.GetEmail() is { } email && !string.IsNullOrEmpty(email)
            ? email
            : defaultValue;
}
