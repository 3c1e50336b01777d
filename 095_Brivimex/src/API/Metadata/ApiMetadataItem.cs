/*
 * Turns one constant field and its attributes into an item descriptor. Create is the only place
 * the private setters are used. It reads the field value as the item name, then the argument,
 * return, title, description, category and verbalized attributes. Absent attributes leave null or
 * fallback values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Brivimex.Event;
using Brivimex.Event.Verbalized;

namespace Brivimex.API.Metadata
{
    public class ApiMetadataItem
    {
        public string               Schema             { get; private set; }
        public string               Name               { get; private set; }
        /// <summary>
        /// Built anew on each access through the checking constructor, so a whitespace Schema or
        /// Name surfaces here rather than in Create.
        /// </summary>
        public ApiQualifiedName     QualifiedName      => new ApiQualifiedName(Schema, Name);
        public ApiMetadataType      MetadataType       { get; private set; }
        public string               SymbolName         { get; private set; }
        public Type                 ArgumentType       { get; private set; }
        public bool                 IsArgumentOptional { get; private set; }
        public Type                 ReturnType         { get; private set; }
        public LocalizedString      Title              { get; private set; }
        public LocalizedString      Description        { get; private set; }
        public HashSet<EventCategoryType> Categories   { get; private set; }
        public bool                 IsVerbalized       { get; private set; }

        public static ApiMetadataItem Create(string schema, ApiMetadataType metadataType, FieldInfo fieldInfo)
        {
            var item = new ApiMetadataItem
                       {
                           Schema     = schema,
                           Name       = (string) fieldInfo.GetValue(null),
                           MetadataType = metadataType,
                           SymbolName = fieldInfo.Name
                       };

            var commandArg = fieldInfo.GetCustomAttribute<ApiArgumentAttribute>();

            item.ArgumentType       = commandArg?.Type;
            // A missing ApiArgument gives type null and optional true. One that is present without
            // the flag gives false.
            item.IsArgumentOptional = commandArg?.IsOptional ?? true;

            var commandRes = fieldInfo.GetCustomAttribute<ApiReturnAttribute>();

            item.ReturnType         = commandRes?.Type;

            var title = fieldInfo.GetCustomAttribute<TitleLocalizedAttribute>();

            // The resource key falls back to the field name. Without the attribute the title is
            // the raw field name, for example "ScopesGet".
            item.Title        = title.IsNotNull() ? title.AvailableCulturesValueGet(title.ResourceKey ?? fieldInfo.Name) : fieldInfo.Name;
            
            var description = fieldInfo.GetCustomAttribute<DescriptionLocalizedAttribute>();

            // Description is left null when the attribute is absent, unlike Title, which always
            // gets a value.
            if (description.IsNotNull())
                item.Description = description.AvailableCulturesValueGet(description.ResourceKey ?? fieldInfo.Name);

            // Each EventCategoryAttribute contributes its Value; duplicates collapse in the set,
            // and no attribute gives an empty set.
            item.Categories = new HashSet<EventCategoryType>(
                fieldInfo.GetCustomAttributes<EventCategoryAttribute>()
                               .Select(x => x.Value)
            );

            item.IsVerbalized = fieldInfo.GetCustomAttribute<EventIsVerbalizedAttribute>().IsNotNull();

            return item;
        }

        /// <summary>
        /// Both lists follow the set's enumeration order; a null culture is passed through to the
        /// localization calls.
        /// </summary>
        public List<string> GetCategoryTitles(System.Globalization.CultureInfo culture = null) => Categories.Select(categoryType => categoryType.GetTitleLocalized(culture)).ToList();

        public List<string> GetCategoryDescriptions(System.Globalization.CultureInfo culture = null) => Categories.Select(categoryType => categoryType.GetDescriptionLocalized(culture)).ToList();
    }
}
