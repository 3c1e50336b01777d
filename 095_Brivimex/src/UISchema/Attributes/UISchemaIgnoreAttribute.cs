/*
 * A marker attribute with no data, allowed once on a field or property.
 */
using System;

using Newtonsoft.Json.Serialization;

namespace Brivimex.UISchema.Attributes;

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
public class UISchemaIgnoreAttribute : Attribute { }
