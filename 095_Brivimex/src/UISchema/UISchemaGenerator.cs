/*
 * Generates a UI schema specification from a type's public properties by reading their attributes
 * through reflection, and caches one result per type and culture. A property with a
 * UIControlAttribute becomes a schema item whose details the attribute fills in. A property marked
 * as a group is generated recursively and nested as an item, and its definitions are moved up to
 * the top level. A catalog-controlled property is stored in Definitions under its element type's
 * name and replaced by a $ref item. Names come from JsonProperty, titles and descriptions from
 * localized attributes, and required fields from JsonRequired.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Json.Serialization;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brivimex.UISchema.Attributes;

namespace Brivimex.UISchema
{
    public static class UISchemaGenerator
    {
        public static UISchemaSpecification Generate<T>(CultureInfo culture = null)
        {
            return Generate(typeof(T), culture);
        }

        /// <summary>
        /// A null culture becomes the current culture before the lookup, so the cache key holds the
        /// culture actually used.
        /// </summary>
        static UISchemaSpecification Generate(Type type, CultureInfo culture = null)
        {
            culture ??= CultureInfo.CurrentCulture;
            
            // Under concurrent first calls GetOrAdd may run the factory more than once but keeps
            // one result. Callers share the cached object, so changing it changes every later
            // result for that key.
            return _cache.GetOrAdd((type, culture), _ => InternalGenerator(type, culture));
        }

        static readonly ConcurrentDictionary<(Type, CultureInfo), UISchemaSpecification> _cache = new();

        /// <summary>
        /// Recursive calls for group types come straight here and bypass the cache.
        /// </summary>
        static UISchemaSpecification InternalGenerator(Type type, CultureInfo culture)
        {
            var properties = type.GetProperties();

            var schema = new UISchemaSpecification();

            // Maps each catalog property type to its definition name and item, so a second
            // property of the same type reuses the first definition.
            var catalogs =
                new Dictionary<Type, (string name, UISchemaItem definition)>();

            foreach (var property in properties)
            {
                var schemaItem = new UISchemaItem();

                var schemaControl = property.GetCustomAttribute<UIControlAttribute>();

                // The JSON property name takes precedence over the CLR name, so schema keys follow
                // the serialized names.
                var fieldName = property.GetCustomAttribute<JsonPropertyAttribute>()?.PropertyName ?? property.Name;
                var fieldTitle =
                    property.GetCustomAttribute<TitleLocalizedAttribute>()?.ValueGet(property.Name, culture) ??
                    property.Name;
                var fieldDescription =
                    property.GetCustomAttribute<DescriptionLocalizedAttribute>()?.ValueGet(property.Name, culture);

                var isRequired = property.GetCustomAttribute<JsonRequiredAttribute>().IsNotNull();
                var isGroup = property.GetCustomAttribute<UIGroupAttribute>().IsNotNull();

                var defaultValueAttribute = property.GetCustomAttribute<DefaultValueAttribute>();
                // True when a JsonProperty sets DefaultValueHandling to Populate or
                // IgnoreAndPopulate, the enum values at or above Populate; such properties get no
                // Default below.
                var isDefaultValueHandlingIncludeOrPopulate = property.GetCustomAttribute<JsonPropertyAttribute>() is
                    { DefaultValueHandling: >= DefaultValueHandling.Populate };

                if (isGroup)
                {
                    // The group type is generated with the same culture. Its $schema is dropped,
                    // and its definitions are merged into this schema, keeping the existing entry
                    // when names clash.
                    var groupSchema = InternalGenerator(property.PropertyType, culture);
                    groupSchema.Schema = null;

                    foreach (var definition in groupSchema.Definitions.Where(definition =>
                                 !schema.Definitions.ContainsKey(definition.Key)))
                        schema.Definitions[definition.Key] = definition.Value;

                    // Definitions is cleared after the merge so the nested item does not serialize
                    // its own copy.
                    groupSchema.Definitions = null;

                    schemaItem = groupSchema;

                    // Example: in a group field "address", a child Id "#/street" becomes
                    // "#/address/street".
                    PopulateItemIDs(schemaItem, fieldName);
                }
                else switch (schemaControl.IsNull())
                {
                    // A property that is neither a group nor carries a control attribute is left
                    // out of the schema.
                    case true:
                        continue;
                }

                // add do field de dentro do grupo ou um campo normal, fora do grupo
                schemaItem.Id = string.Concat("#/", fieldName);

                //title é comum a todos os fields sejam eles dentro ou fora de um grupo
                schemaItem.Title = fieldTitle;

                //description é comum a todos os fields sejam eles dentro ou fora de um grupo
                schemaItem.Description = fieldDescription;

                // A null attribute value gives a null default.
                if (defaultValueAttribute.IsNotNull() && isDefaultValueHandlingIncludeOrPopulate.IsFalse())
                    schemaItem.Default = defaultValueAttribute.Value?.ToJson();

                //required é comum a todos os fields sejam eles dentro ou fora de um grupo
                if (isRequired) schema.Required.Add(fieldName);

                // geração de informações específicas a um field mapeado no ux schema 
                if (schemaControl.IsNotNull())
                {
                    // Here FillSchema gets the property and culture, which the builder does not
                    // pass.
                    schemaControl.FillSchema(schemaItem, property, culture);

                    schemaItem.BrivimexMetadata ??= new UISchemaBrivimexMetadata();
                    schemaItem.BrivimexMetadata.ComponentProperties ??= new JObject();
                    // Clearable is written after FillSchema, so a required field ends with
                    // clearable false whatever the attribute set.
                    schemaItem.BrivimexMetadata.ComponentProperties["clearable"] = !isRequired;
                }

                //guardando referência para Catalog's para group de campos
                var propertyType = property.PropertyType;
                switch (schemaControl)
                {
                    // Only the first property of a given type stores its filled item in
                    // Definitions; every catalog property is then replaced by a $ref item pointing
                    // at that definition.
                    case UIControlCatalogAttribute:
                    {
                        if (!catalogs.ContainsKey(propertyType))
                        {
                            // Example: a List of a nested type Color inside Outer gives
                            // "Ns.Outer+Color", and replacing '+' with '.' gives "Ns.Outer.Color".
                            var typeName = propertyType.IsGenericType
                                ? // em caso do tipo ser um array ou inner type
                                propertyType.GetGenericArguments()[0].FullName
                                : // em caso de não ser uma tipo genérico é o próprio tipo
                                propertyType.FullName;

                            typeName = typeName.Replace("+", ".");

                            // The definition keeps no $id, because the field Id goes on the $ref
                            // item built below.
                            schemaItem.Id = null;

                            catalogs[propertyType] = (typeName, schemaItem);

                            schema.Definitions[typeName] = schemaItem;
                        }

                        // For a repeated catalog type, the item just filled is dropped except for
                        // its default; description and metadata live only in the shared
                        // definition.
                        schemaItem = new UISchemaItem
                        {
                            Id = string.Concat("#/", fieldName),
                            Title = fieldTitle,
                            Ref = string.Concat("#/", "definitions", "/", catalogs[propertyType].name),
                            Default = schemaItem.Default
                        };

                        break;
                    }
                }

                // Keyed by field name, so a later property with the same JSON name replaces the
                // earlier one.
                schema.Properties[fieldName] = schemaItem;
            }

            return schema;
        }

        /// <summary>
        /// Rewrites the Ids of all descendants in place; returning on null or empty Properties ends
        /// the recursion at leaf items.
        /// </summary>
        static void PopulateItemIDs(UISchemaItem item, string prefix)
        {
            if (item.Properties.IsNullOrEmpty()) return;

            foreach (var child in item.Properties.Values)
            {
                child.Id = "#/" + prefix + child.Id.Substring(1);

                PopulateItemIDs(child, prefix);
            }
        }
    }
}
