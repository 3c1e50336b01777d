/*
 * Converts between the model's Person and the access manager's PersonDescriptor in both
 * directions, for AutoMapper. Going out, a few known AdditionalParams keys become typed descriptor
 * fields and the rest become ExtendedParams. Each access identifier is then routed by its runtime
 * type to the pin list, the photo, the biometric list or the card list. Coming back, mapAccessData
 * gathers those lists into one identifier list, and the typed fields are written back into the
 * parameter dictionary. Levels, vehicles, pins and cards go through context.Mapper, so their
 * converters must be registered in the same mapping configuration.
 */
using Ixraren.Am;
using dralaria.lib.am.client.module.access_manager.extensions;
using dralaria.boilerplate.data.model;
using AutoMapper;
using BinaryResource = dralaria.boilerplate.data.resources.BinaryResource;
using dralaria.primitives.service.interfaces;
using Google.Protobuf.WellKnownTypes;

namespace dralaria.lib.am.client.module.access_manager.mapper.converters;

public partial class PeopleConverter : ITypeConverter<Person, PersonDescriptor>, ITypeConverter<PersonDescriptor, Person>
{
    /// <summary>
    /// Used only to look up a PhotoClient when a descriptor reports a photo but does not include
    /// it.
    /// </summary>
    private IDriverContext _driverContext;
    public PeopleConverter(IDriverContext driverContext)
    {
        _driverContext = driverContext;
    }

    public PersonDescriptor Convert(Person source, PersonDescriptor destination, ResolutionContext context)
    {
        // These keys have their own descriptor fields, so they are left out of ExtendedParams
        // below and are not sent twice.
        HashSet<string> knownProps = ["email", "phone_number", "external_id", "personnel_number", "dralaria_source"];
        // A missing key and a null value both give an empty string; for example, AdditionalParams
        // {"email": null} sets Email to "".
        string param(string key) => source.AdditionalParams.TryGetValue(key, out var value) ? value?.ToString() ?? string.Empty : string.Empty;

        // Local model times go out as UTC timestamps and the reverse Convert turns them back into
        // local time; a null Begin or Expired leaves the timestamp unset, and a missing department
        // gives an empty DepartmentId.
        var descriptor = new PersonDescriptor
        {
            Id = source.Uid,
            SerialId = source.SerialId,
            Name = source.Bio.Name ?? string.Empty,
            Surname = source.Bio.Surname ?? string.Empty,
            Patronymic = source.Bio.Patronymic ?? string.Empty,
            Blocked = source.Properties.IsBlocked,
            AntiPassBack = source.Properties.Antipassback,
            BeginTime = source.Properties.Begin?.ToUniversalTime().ToTimestamp(),
            ExpiredTime = source.Properties.Expired?.ToUniversalTime().ToTimestamp(),
            Email = param("email"),
            PhoneNumber = param("phone_number"),
            ExternalId = param("external_id"),
            PersonnelNumber = param("personnel_number"),
            DepartmentId = source.Department?.Uid ?? string.Empty,
            InheritAccessLevels = source.AccessData.IsInherited,
        };
        // Source is set only when the key exists, so a person without it keeps the descriptor's
        // default Source.
        if (source.AdditionalParams.TryGetValue("dralaria_source", out var sourceOfPerson))
            descriptor.Source = sourceOfPerson?.ToString() ?? string.Empty;

        descriptor.AccessLevels.Add(mapLevels(source.AccessData.Levels, context));
        descriptor.InheritedAccessLevels.Add(mapLevels(source.AccessData.InheritLevels, context));
        descriptor.Vehicles.Add(source.Vehicles.Select(v => context.Mapper.Map<VehicleDescriptor>(v)));
        // Only keys outside knownProps become extended parameters, each converted by
        // PropertyDescriptorHelper.
        descriptor.ExtendedParams.Add(source.AdditionalParams.ExceptBy(knownProps, kvp => kvp.Key)
            .Select(kvp => PropertyDescriptorHelper.GetAdditionalParamFromValueDescriptor(kvp.Key, kvp.Value)));

        // Pins, the photo and biometrics have their own lists; every other identifier is a card.
        foreach (var identifier in source.AccessData.Identifiers)
        {
            switch (identifier)
            {
                case Identifier<Pin>:
                    descriptor.PinCodes.Add(context.Mapper.Map<PinCodeDescriptor>(identifier));
                    break;
                case Identifier<Picture>:
                    // Each picture overwrites Photo, so if a person holds several, the last one in
                    // the list is sent.
                    descriptor.Photo = identifier.CreatePhotoDescriptor(source.Uid);
                    descriptor.HasPhoto = true;
                    break;
                // Each biometric is tagged with the person's uid and carries its own levels,
                // inherited levels and properties, mapped by the same helpers used for the person.
                case Identifier<Finger> finger:
                    descriptor.Biometrics.Add(finger.CreateFingerprintBiometricDescriptor(source.Uid,
                        mapLevels(finger.AccessLevels, context), mapLevels(finger.InheritAccessLevels, context), mapValues(finger.AdditionalParams)));
                    break;
                case Identifier<Palm> palm:
                    descriptor.Biometrics.Add(palm.CreatePalmBiometricDescriptor(source.Uid,
                        mapLevels(palm.AccessLevels, context), mapLevels(palm.InheritAccessLevels, context), mapValues(palm.AdditionalParams)));
                    break;
                case Identifier<Face> face:
                    descriptor.Biometrics.Add(face.CreateFaceBiometricDescriptor(source.Uid,
                        mapLevels(face.AccessLevels, context), mapLevels(face.InheritAccessLevels, context), mapValues(face.AdditionalParams)));
                    break;
                default:
                    descriptor.Identifiers.Add(context.Mapper.Map<IdentifierDescriptor>(identifier));
                    break;
            }
        }

        return descriptor;
    }

    /// <summary>
    /// A person listed without its photo, but marked as having one, gets a picture that loads the
    /// photo from the access manager when it is first read.
    /// </summary>
    private AccessData mapAccessData(PersonDescriptor source, ResolutionContext context)
    {
        // Cards come first, then pins, then biometrics, then the photo, and the returned list
        // keeps this order.
        var identifiers = new List<IIdentifier>();
        identifiers.AddRange(source.Identifiers.Select(i => context.Mapper.Map<IIdentifier>(i)));
        identifiers.AddRange(source.PinCodes.Select(p => context.Mapper.Map<IIdentifier>(p)));
        // OfType<IIdentifier>() drops any biometric that the mapper returns as null.
        identifiers.AddRange(source.Biometrics.Select(b => context.Mapper.Map<IIdentifier>(b)).OfType<IIdentifier>());
        // An included photo takes precedence over HasPhoto. With neither, or with no PhotoClient
        // registered, the person gets no picture identifier.
        if (source.Photo is not null)
            identifiers.Add(context.Mapper.Map<IIdentifier>(source.Photo));
        else if (source.HasPhoto && _driverContext.GetService<PhotoClient>() is { } photoClient)
            identifiers.Add(PhotoExtensions.CreateIdentifier(PhotoExtensions.CreateLazyPicture(photoClient, source.Id)));

        return new AccessData(
            source.AccessLevels.Select(l => context.Mapper.Map<Level>(l)).ToArray(),
            source.InheritedAccessLevels.Select(l => context.Mapper.Map<Level>(l)).ToArray(),
            identifiers) { IsInherited = source.InheritAccessLevels };
    }

    private static Vehicle[] mapVehicles(IEnumerable<VehicleDescriptor> vehicles, ResolutionContext context) =>
        vehicles.Select(v => context.Mapper.Map<Vehicle>(v)).ToArray();

    private static AccessLevelDescriptor[] mapLevels(IEnumerable<Level> levels, ResolutionContext context) =>
        levels.Select(l => context.Mapper.Map<AccessLevelDescriptor>(l)).ToArray();

    /// <summary>
    /// Unlike the person's own parameters at the top of Convert, every entry is converted here and
    /// no keys are held back.
    /// </summary>
    private static PropertyValueDescriptor[] mapValues(IReadOnlyDictionary<string, object> values) =>
        values.Select(kvp => PropertyDescriptorHelper.GetAdditionalParamFromValueDescriptor(kvp.Key, kvp.Value)).ToArray();

    public Person Convert(PersonDescriptor source, Person destination, ResolutionContext context)
    {
        // Name parts are passed on as received. The outgoing direction turns null names into empty
        // strings, so a null name comes back as "".
        var bio = new Bio(source.Name, source.Surname, source.Patronymic);
        var properties = new Properties
        {
            IsBlocked = source.Blocked,
            Antipassback = source.AntiPassBack,
            Begin = source.BeginTime?.ToDateTime().ToLocalTime(),
            Expired = source.ExpiredTime?.ToDateTime().ToLocalTime(),
        };
        var accessData = mapAccessData(source, context);
        // ToDictionary throws if two extended parameters share a PropertySchemaId.
        var extendedParams =
            source.ExtendedParams.ToDictionary(
                p => p.PropertySchemaId,
                PropertyDescriptorHelper.GetExtentedParamValue
            ) ?? new Dictionary<string, object>();
        // The values for "email", "phone_number", "external_id" and "personnel_number" replace
        // any extended parameter with the same id.
        extendedParams["email"] = source.Email;
        extendedParams["phone_number"] = source.PhoneNumber;
        extendedParams["external_id"] = source.ExternalId;
        extendedParams["personnel_number"] = source.PersonnelNumber;

        // Unlike the four keys above, dralaria_source is added only when non-empty. So a person
        // sent without an email comes back with "email" set to "", while an absent source stays
        // absent.
        if (!string.IsNullOrEmpty(source.Source))
        {
            extendedParams["dralaria_source"] = source.Source;
        }

        // The department is a default-constructed Department; DepartmentId from the descriptor is
        // not read here.
        return new Person(source.Id, source.SerialId, bio, properties, accessData,
            new Department(), extendedParams, mapVehicles(source.Vehicles, context));
    }
}
