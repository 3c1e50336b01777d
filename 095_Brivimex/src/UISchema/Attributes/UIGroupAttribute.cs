/*
 * Makes a property's schema item an object and records BlockType in its metadata, creating the
 * metadata if absent, without setting any input type.
 */
using System;
using System.Globalization;
using System.Reflection;

using Newtonsoft.Json.Linq;

namespace Brivimex.UISchema.Attributes
{
    public class UIGroupAttribute : UIControlAttribute
    {
        public UIBlockType BlockType { get; set; }

        protected override void FillSchemaDetails(UISchemaItem schemaItem, PropertyInfo property, CultureInfo culture)
        {
            schemaItem.Type = "object";
            schemaItem.BrivimexMetadata ??= new();
            schemaItem.BrivimexMetadata.BlockType = BlockType;
        }
    }
}
