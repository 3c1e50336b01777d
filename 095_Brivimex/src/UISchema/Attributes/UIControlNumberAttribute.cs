/*
 * Marks a property as a numeric input. Its minimum, maximum and precision are held in a parameters
 * object and sent to the control as component properties.
 */
using System;
using System.Globalization;
using System.Reflection;
using Brivimex.UISchema.Builder.Parameters;
using Newtonsoft.Json.Linq;

namespace Brivimex.UISchema.Attributes;

public class UIControlNumberAttribute : UIControlAttribute
{
    public UIControlNumberAttribute()
    {
    }

    /// <summary>
    /// Replaces the default parameters object created by the property initializer, which runs
    /// before this constructor body.
    /// </summary>
    internal UIControlNumberAttribute(UISchemaNumberParameters parameters)
    {
        this.Parameters = parameters;
    }

    public UISchemaNumberParameters Parameters { get; } = new();

    public double MinValue
    {
        // An unset minimum reads as double.MinValue, and an unset maximum below reads as
        // double.MaxValue; the stored values stay unset.
        get => Convert.ToDouble(Parameters.Min ?? double.MinValue);
        set => Parameters.Min = Convert.ToDouble(value);
    }

    public double MaxValue
    {
        get => Convert.ToDouble(Parameters.Max ?? double.MaxValue);
        set => Parameters.Max = Convert.ToDouble(value);
    }

    public uint Precision
    {
        // An unset precision reads as zero.
        get => Parameters.Precision ?? default;
        set => Parameters.Precision = value;
    }

    protected override void FillSchemaDetails(UISchemaItem schemaItem, PropertyInfo property, CultureInfo culture)
    {
        schemaItem.Type = "number";

        schemaItem.BrivimexMetadata ??= new UISchemaBrivimexMetadata();

        schemaItem.BrivimexMetadata.UIControlInputType = UIControlInputType.Number;
        schemaItem.BrivimexMetadata.ComponentProperties ??= new JObject();
        // The stored values are added, not the defaults that MinValue, MaxValue and Precision
        // report.
        schemaItem.BrivimexMetadata.ComponentProperties.Add("minValue", Parameters.Min);
        schemaItem.BrivimexMetadata.ComponentProperties.Add("maxValue", Parameters.Max);
        schemaItem.BrivimexMetadata.ComponentProperties.Add("precision", Parameters.Precision);
    }
}
