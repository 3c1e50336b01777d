using Ixraren.Am;
using dralaria.lib.am.client.module.access_manager.extensions;
using dralaria.boilerplate.data.model;
using AutoMapper;
using BinaryResource = dralaria.boilerplate.data.resources.BinaryResource;
using dralaria.primitives.service.interfaces;

namespace dralaria.lib.am.client.module.access_manager.mapper.converters;

public partial class PeopleConverter : ITypeConverter<Person, PersonDescriptor>, ITypeConverter<PersonDescriptor, Person>
{
    private IDriverContext ct;
    public PeopleConverter(IDriverContext driverContext)
    {
        ct = driverContext;
    }

    public Person Convert(PersonDescriptor source, Person destination, ResolutionContext context)
    {
        // Name parts are copied as they are, with no trimming or defaulting.
        var bio = new Bio(source.Name, source.Surname, source.Patronymic);
        var properties = new Properties
        {
            IsBlocked = source.Blocked,
            Antipassback = source.AntiPassBack,
            Begin = source.BeginTime?.ToDateTime().ToLocalTime(),
            Expired = source.ExpiredTime?.ToDateTime().ToLocalTime(),
        };
        var accessData = mapAccessData(source, context);
        var extendedParams =
            source.ExtendedParams.ToDictionary(
                p => p.Id,
                PropertyDescriptorHelper.GetExtentedParamValue
            ) ?? new Dictionary<string, object>();
        // Dictionary.Add throws on a duplicate key, so an extended parameter whose id is "email",
        // "phone_number", "external_id" or "personnel_number" makes this conversion fail.
        extendedParams.Add(key: "email", source.Email);
        extendedParams.Add(key: "phone_number", source.PhoneNumber);
        extendedParams.Add(key: "external_id", source.ExternalId);
        extendedParams.Add(key: "personnel_number", source.PersonnelNumber);

        if (!string.IsNullOrEmpty(source.Source))
        {
            // Set only when the service sent a non-empty source, so a missing source leaves no key
            // rather than an empty value.
            extendedParams["dralaria_source"] = source.Source;
        }

        // The department is always a fresh empty one; no department data is read from the
        // descriptor.
        return new Person(source.Id, source.SerialId, bio, properties, accessData,
            new Department(), extendedParams, mapVehicles(source.Vehicles, context));
    }
}
