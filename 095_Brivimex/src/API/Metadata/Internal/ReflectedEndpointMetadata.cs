/*
 * Builds endpoint metadata once, in the constructor, by reflecting over an endpoint type. Name and
 * signature come from its required ApiEndpointAttribute, and title and description come from
 * localized attributes declared on the type itself. Each nested type marked with ApiItemsAttribute
 * is wrapped in a ReflectedMetadataItems and its items are read at once. The pooled items are then
 * split into commands, events and states by metadata type.
 */
using System;
using System.Linq;
using System.Reflection;

namespace Brivimex.API.Metadata.Internal
{
    internal class ReflectedEndpointMetadata : IApiEndpointMetadata
    {
        public ReflectedEndpointMetadata(Type apiEndpointType)
        {
            // Without ApiEndpointAttribute, construction stops with InvalidOperationException,
            // because name and signature have no other source.
            var apiEndpointAttribute = apiEndpointType.GetCustomAttribute<ApiEndpointAttribute>();
            if (apiEndpointAttribute.IsNull())
                throw new InvalidOperationException($"{apiEndpointType} must be decorated with {nameof(ApiEndpointAttribute)}");

            Name = apiEndpointAttribute.Name;
            Signature = apiEndpointAttribute.Signature;

            // Passing false ignores attributes inherited from base types. Without a title
            // attribute, Title falls back to Name, and a null ResourceKey falls back to the type's
            // own name.
            var titleAttribute = apiEndpointType.GetCustomAttribute<TitleLocalizedAttribute>(false);
            Title = titleAttribute.IsNotNull()
                ? titleAttribute.AvailableCulturesValueGet(titleAttribute.ResourceKey ?? apiEndpointType.Name)
                : Name;

            var descriptionAttribute = apiEndpointType.GetCustomAttribute<DescriptionLocalizedAttribute>(false);
            if (descriptionAttribute.IsNotNull())
                Description = descriptionAttribute.AvailableCulturesValueGet(descriptionAttribute.ResourceKey ?? apiEndpointType.Name);

            // Reading Values forces each ReflectedMetadataItems to run its lazy reflection here.
            // ToList keeps the (item, category) pairs so that the three filters below don't repeat
            // that work.
            var values = apiEndpointType.GetNestedTypesProper(BindingFlags.FlattenHierarchy | BindingFlags.Public | BindingFlags.Static)
                .Select(nestedType => (nestedType, attribute: nestedType.GetCustomAttribute<ApiItemsAttribute>()))
                .Where(typeAndAttribute => typeAndAttribute.attribute.IsNotNull())
                .Select(typeAndAttribute => new ReflectedMetadataItems(Name, typeAndAttribute.attribute.MetadataType, typeAndAttribute.nestedType))
                .SelectMany(metadataItems => metadataItems.Values.Select(Item => (Item, metadataItems.MetadataType)))
                .ToList();

            // Items of one category from several nested types merge into a single collection.
            Commands = new MetadataItems(ApiMetadataType.Command,
                values.Where(x => x.MetadataType == ApiMetadataType.Command).Select(x => x.Item));

            Events = new MetadataItems(ApiMetadataType.Event,
                values.Where(x => x.MetadataType == ApiMetadataType.Event).Select(x => x.Item));

            States = new MetadataItems(ApiMetadataType.State,
                values.Where(x => x.MetadataType == ApiMetadataType.State).Select(x => x.Item));
        }

        /// <inheritdoc />
        public string Name { get; }

        public string SymbolName { get; }

        /// <inheritdoc />
        public EndpointSignature Signature { get; }

        /// <inheritdoc />
        public LocalizedString Title { get; }

        /// <inheritdoc />
        public LocalizedString Description { get; }

        /// <inheritdoc />
        public IApiMetadataItems Commands { get; }

        /// <inheritdoc />
        public IApiMetadataItems Events { get; }

        /// <inheritdoc />
        public IApiMetadataItems States { get; }
    }
}
