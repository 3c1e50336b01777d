/*
 * Maps an access-manager PersonDescriptor into the domain Person. Names form the bio, the flags
 * and optional begin and expiry times form the properties, access data come from mapAccessData,
 * and extended parameters become a dictionary of boxed values. Email, address and phone number are
 * then added to that dictionary under fixed keys. mapExtendedParamValue and mapAdditionalParam
 * convert between a typed PropertyDescriptor value and a boxed .NET value, in opposite directions,
 * and both throw NotSupportedException on a kind they do not handle.
 */
using AutoMapper;
using Ixraren.Am;
using dralaria.ixraren.driver.module.adapters.access_manager.extensions;
using dralaria.boilerplate.data.model;
using static dralaria.boilerplate.data.model.Finger;
using Timezone = dralaria.boilerplate.data.model.Timezone;


namespace dralaria.ixraren.driver.module.adapters.access_manager.mapper.converters;

public partial class PeopleConverter
    : ITypeConverter<Person, PersonDescriptor>
    , ITypeConverter<PersonDescriptor, Person>
{
    public Person Convert(PersonDescriptor source, Person destination, ResolutionContext context)
    {
        Bio bio = new(source.Name, source.Surname, source.Patronymic);
        // Unset timestamps stay null through the null-conditional; set ones go through
        // Timestamp.ToDateTime, which yields UTC times.
        Properties properies = new()
        {
            IsBlocked = source.Blocked,
            Antipassback = source.AntiPassBack,
            Begin = source.BeginTime?.ToDateTime(),
            Expired = source.ExpiredTime?.ToDateTime(),
        };


        var access = mapAccessData(source, context);

        // ToDictionary throws ArgumentException if two extended params share an Id.
        var extendedProperies = source.ExtendedParams
                .ToDictionary(p => p.Id, mapExtendedParamValue)
            ?? [];

        // Dictionary.Add throws if an extended param already uses the key "email", "address" or
        // "phone_number".
        extendedProperies.Add("email", source.Email);
        extendedProperies.Add("address", source.Address);
        extendedProperies.Add("phone_number", source.PhoneNumber);

        return new(source.Id, bio, properies, access, extendedProperies);
    }


    /// <summary>
    /// Builds a PropertyDescriptor whose Id and Name are both the key, and records the value's kind
    /// in Type as a text tag. Example: ("age", 5) sets ValueInt32 to 5 and Type to "int32".
    /// </summary>
    private static PropertyDescriptor mapAdditionalParam(string key, object value)
    {
        PropertyDescriptor descriptor = new() { Id = key, Name = key };

        // Matching is on the exact boxed type, with no widening: a short or float throws, and a
        // null value throws with an empty type name in the message.
        switch (value)
        {
            case string s:
                descriptor.ValueString = s;
                descriptor.Type = "string";
                break;
            case int i:
                descriptor.ValueInt32 = i;
                descriptor.Type = "int32";
                break;
            case long l:
                descriptor.ValueInt64 = l;
                descriptor.Type = "int64";
                break;
            case ulong u:
                descriptor.ValueUint64 = u;
                descriptor.Type = "uint64";
                break;
            case double d:
                descriptor.ValueDouble = d;
                descriptor.Type = "double";
                break;
            case bool b:
                descriptor.ValueBool = b;
                descriptor.Type = "bool";
                break;
            default:
                throw new NotSupportedException($"Unsupported type for extended param: {value?.GetType().Name}");
        }

        return descriptor;
    }


    /// <summary>
    /// A descriptor whose value oneof is unset (None) throws, so every extended param must carry
    /// one of the six handled kinds.
    /// </summary>
    private static Object mapExtendedParamValue(PropertyDescriptor descriptor)
    {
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
