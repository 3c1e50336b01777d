/*
 * Attribute, allowed on classes only, that holds a Type given to its constructor in the
 * ResourcesType property.
 */
namespace dralaria.driver.adapter.attributes;

[AttributeUsage(AttributeTargets.Class)]
public class AdapterResourcesAttribute : Attribute
{
    public Type ResourcesType { get; set; }

    public AdapterResourcesAttribute(Type resourcesType)
    {
        ResourcesType = resourcesType;
    }
}
