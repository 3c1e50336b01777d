/*
 * Copies a custom field's text into the result's extra parameters under the key set in its
 * mapping. It is selected when a mapping's transform is "additional_param".
 */
namespace dralaria.driver.suprema.module.custom_fields;

internal sealed class AdditionalParamCustomFieldOption : ICustomFieldOption
{
    public string Name => "additional_param";

    public void Apply(CustomFieldContext context)
    {
        // If the key or the value is blank, nothing is written. A later mapping with the same key
        // replaces an earlier value.
        var key = context.Mapping.TargetParamId;
        if (string.IsNullOrWhiteSpace(key))
        {
            return;
        }

        var value = context.Field.Item;
        if (string.IsNullOrWhiteSpace(value))
        {
            return;
        }

        context.Result.AdditionalParams[key] = value;
    }
}
