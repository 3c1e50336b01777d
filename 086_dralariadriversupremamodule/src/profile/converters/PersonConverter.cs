/*
 * Builds a Person from an API user record, taking the access identifiers from AutoMapper's context
 * items instead of from the source.
 */
using AutoMapper;
using dralaria.boilerplate.data.model;
using dralaria.driver.suprema.module.api;

namespace dralaria.driver.suprema.module.profile.converters;

public class PersonConverter : ITypeConverter<Res____User___C, Person>
{
    public Person Convert(Res____User___C source, Person destination, ResolutionContext context)
    {
        // Throws unless the "identifiers" item holds an IIdentifier[]; a missing key or a value of
        // another type fails the mapping.
        if (!context.Items.TryGetValue("identifiers", out var identifiersObj)
            || identifiersObj is not IIdentifier[] identifiers)
            throw new Exception("Identifiers are required");
        // A supplied destination is returned unchanged, so the identifiers are then unused.
        return destination ?? new Person(
            "",
            0,
            new Bio("", source.Name, ""),
            new Properties(),
            new AccessData([], identifiers),
            new Dictionary<string, object>
            {
                { "external_id", source.User_id }
            }
        );
    }
}
