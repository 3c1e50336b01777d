/*
 * Contract for a named option that applies itself to a CustomFieldContext.
 */
namespace dralaria.driver.suprema.module.custom_fields;

internal interface ICustomFieldOption
{
    string Name { get; }

    void Apply(CustomFieldContext context);
}
