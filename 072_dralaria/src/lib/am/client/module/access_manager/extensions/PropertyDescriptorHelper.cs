/*
 * Maps extended property values between plain .NET values and the value oneof of the Ixraren.Am
 * PropertyDescriptor and PropertyValueDescriptor messages. The two Get...From... methods put a key
 * and a value into a message, setting exactly one oneof member. The two GetExtentedParamValue
 * overloads read the member that is set back as a boxed object. Only string, int, long, ulong,
 * double and bool are carried, so a value of 3L written out comes back as a boxed long 3.
 */
using Ixraren.Am;

namespace dralaria.lib.am.client.module.access_manager.extensions
{
	internal static class PropertyDescriptorHelper
    {
        internal static PropertyValueDescriptor GetAdditionalParamFromValueDescriptor(this string key, object value)
        {
            var rtn = new PropertyValueDescriptor()
            {
                PropertySchemaId = key,
            };

            // Matching is on the exact runtime type, so a short, uint, float or decimal is not
            // widened and goes to the default arm. Null goes there too, and its message then shows
            // no type name.
            switch (value)
            {
                case string stringValue:
                    rtn.ValueString = stringValue;
                    break;
                case int intValue:
                    rtn.ValueInt32 = intValue;
                    break;
                case long longValue:
                    rtn.ValueInt64 = longValue;
                    break;
                case ulong ulongValue:
                    rtn.ValueUint64 = ulongValue;
                    break;
                case double doubleValue:
                    rtn.ValueDouble = doubleValue;
                    break;
                case bool boolValue:
                    rtn.ValueBool = boolValue;
                    break;
                default:
                    // The message uses the runtime type's Name, for example "Single" for a float.
                    throw new NotSupportedException($"Unsupported type for extended param: {value?.GetType().Name}");
            }

            return rtn;
        }

        internal static PropertyDescriptor GetAdditionalParamFromDescriptor(string key, object value)
        {
            // Unlike the value descriptor, the key fills both Id and Name, and Type records the
            // name of the member that is set.
            var rtn = new PropertyDescriptor()
            {
                Id = key,
                Name = key
            };

            switch (value)
            {
                case string stringValue:
                    rtn.ValueString = stringValue;
                    rtn.Type = "string";
                    break;
                case int intValue:
                    rtn.ValueInt32 = intValue;
                    rtn.Type = "int32";
                    break;
                // For key "floor" and value 3L this sets ValueInt64 to 3 and Type to "int64".
                case long longValue:
                    rtn.ValueInt64 = longValue;
                    rtn.Type = "int64";
                    break;
                case ulong ulongValue:
                    rtn.ValueUint64 = ulongValue;
                    rtn.Type = "uint64";
                    break;
                case double doubleValue:
                    rtn.ValueDouble = doubleValue;
                    rtn.Type = "double";
                    break;
                case bool boolValue:
                    rtn.ValueBool = boolValue;
                    rtn.Type = "bool";
                    break;
                default:
                    throw new NotSupportedException($"Unsupported type for extended param: {value?.GetType().Name}");
            }

            return rtn;
        }

        internal static object GetExtentedParamValue(this PropertyDescriptor descriptor)
        {
            // An unset oneof returns an EmptyParamValue, so the result is never null. The other
            // arms return the stored value boxed in its own type.
            return descriptor.ValueCase switch
            {
                PropertyDescriptor.ValueOneofCase.None => new EmptyParamValue(),
                PropertyDescriptor.ValueOneofCase.ValueString => descriptor.ValueString,
                PropertyDescriptor.ValueOneofCase.ValueInt32 => descriptor.ValueInt32,
                PropertyDescriptor.ValueOneofCase.ValueInt64 => descriptor.ValueInt64,
                PropertyDescriptor.ValueOneofCase.ValueUint64 => descriptor.ValueUint64,
                PropertyDescriptor.ValueOneofCase.ValueDouble => descriptor.ValueDouble,
                PropertyDescriptor.ValueOneofCase.ValueBool => descriptor.ValueBool,
                _ => throw new NotSupportedException($"Unsupported PropertyDescriptor value case: {descriptor.ValueCase}")
            };
        }
        /// <summary>
        /// Mirrors the PropertyDescriptor overload case for case. Any oneof case beyond the six
        /// value kinds throws NotSupportedException.
        /// </summary>
        internal static object GetExtentedParamValue(this PropertyValueDescriptor descriptor)
        {
            return descriptor.ValueCase switch
            {
                PropertyValueDescriptor.ValueOneofCase.None => new EmptyParamValue(),
                PropertyValueDescriptor.ValueOneofCase.ValueString => descriptor.ValueString,
                PropertyValueDescriptor.ValueOneofCase.ValueInt32 => descriptor.ValueInt32,
                PropertyValueDescriptor.ValueOneofCase.ValueInt64 => descriptor.ValueInt64,
                PropertyValueDescriptor.ValueOneofCase.ValueUint64 => descriptor.ValueUint64,
                PropertyValueDescriptor.ValueOneofCase.ValueDouble => descriptor.ValueDouble,
                PropertyValueDescriptor.ValueOneofCase.ValueBool => descriptor.ValueBool,
                _ => throw new NotSupportedException($"Unsupported PropertyDescriptor value case: {descriptor.ValueCase}")
            };
        }
    }
}
