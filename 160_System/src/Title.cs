/*
 * Attributes that give a type a title, either as fixed text or through a localized resource
 * handled by LocalizedStringAttribute.
 */
namespace System
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public sealed class TitleAttribute : Attribute
    {
        public TitleAttribute(object value)
        {
            // Strings are kept as given, enum values go through ToSerializationString, and
            // anything else uses ToString.
            Title = value switch
            {
                string text => text,
                Enum enumValue => enumValue.ToSerializationString(),
                _ => value.ToString()
            };
        }

        public string Title { get; private set; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class TitleLocalizedAttribute : LocalizedStringAttribute
    {
        public TitleLocalizedAttribute(Type providerType) : base(null, providerType)
        { }

        public TitleLocalizedAttribute(string resourceKey, Type providerType) : base(resourceKey, providerType)
        { }

        /// <summary>
        /// The same as the constructor above, with the arguments in the other order.
        /// </summary>
        public TitleLocalizedAttribute(Type providerType, string resourceKey) : base(resourceKey, providerType)
        { }
    }
}
