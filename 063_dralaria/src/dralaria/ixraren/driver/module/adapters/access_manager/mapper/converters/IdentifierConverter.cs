/*
 * Translates single extended-parameter values between plain CLR objects and the PropertyDescriptor
 * message, whose value is a oneof. Both helpers support the same six kinds: string, int, long,
 * ulong, double and bool. A value written by one helper reads back as the same CLR type through
 * the other, and anything else throws NotSupportedException.
 */
using System;
using System.Text.Json.Nodes;
using Ixraren.Am;
using AutoMapper;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;

namespace dralaria.ixraren.driver.module.adapters.access_manager.mapper.converters;

public partial class IdentifierConverter : ITypeConverter<IIdentifier, IdentifierDescriptor>, 
    ITypeConverter<IdentifierDescriptor, IIdentifier>
{
    /// <summary>
    /// The key fills both Id and Name, and Type records a text tag naming the oneof member that was
    /// set.
    /// </summary>
    private static PropertyDescriptor mapAdditionalParam(string key, object value)
    {
        var descriptor = new PropertyDescriptor
        {
            Id = key,
            Name = key
        };

        switch (value)
        {
            case string stringValue:
                descriptor.ValueString = stringValue;
                descriptor.Type = "string";
                break;
            // Boxed values match only their exact type: 5 as int becomes int32 and 5L becomes
            // int64, while a float, decimal or short falls through to default.
            case int intValue:
                descriptor.ValueInt32 = intValue;
                descriptor.Type = "int32";
                break;
            case long longValue:
                descriptor.ValueInt64 = longValue;
                descriptor.Type = "int64";
                break;
            case ulong ulongValue:
                descriptor.ValueUint64 = ulongValue;
                descriptor.Type = "uint64";
                break;
            case double doubleValue:
                descriptor.ValueDouble = doubleValue;
                descriptor.Type = "double";
                break;
            case bool boolValue:
                descriptor.ValueBool = boolValue;
                descriptor.Type = "bool";
                break;
            default:
                // For a null value the ?. operator yields null, so the message has nothing after
                // the colon.
                throw new NotSupportedException("Unsupported type for extended param: " + value?.GetType().Name);
        }

        return descriptor;
    }

    private static object mapExtendedParamValue(PropertyDescriptor descriptor)
    {
        // A descriptor with no value set has ValueCase None and throws here.
        return descriptor.ValueCase switch
        {
            PropertyDescriptor.ValueOneofCase.ValueString => descriptor.ValueString,
            PropertyDescriptor.ValueOneofCase.ValueInt32 => descriptor.ValueInt32,
            PropertyDescriptor.ValueOneofCase.ValueInt64 => descriptor.ValueInt64,
            PropertyDescriptor.ValueOneofCase.ValueUint64 => descriptor.ValueUint64,
            PropertyDescriptor.ValueOneofCase.ValueDouble => descriptor.ValueDouble,
            PropertyDescriptor.ValueOneofCase.ValueBool => descriptor.ValueBool,
            _ => throw new NotSupportedException($"Unsupported PropertyDescriptor value case: {descriptor.ValueCase}")
        };
    }
}
