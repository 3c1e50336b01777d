/*
 * Builds the create and update request messages for departments, people, access levels and
 * timezones from imported data, mapping domain objects with AutoMapper and tagging each with the
 * device uid as its source. Create requests carry a full descriptor with an empty Id, so the
 * record is new. Update requests take the Id from the existing record, copy scalar fields into a
 * NoLinks descriptor, and place linked collections under Added. Both person requests share
 * buildPersonDescriptor. Extended params are cloned for timezones, and converted field by field
 * through protobuf reflection for people.
 */
using Ixraren.Am;
using dralaria.boilerplate.data.model;
using AutoMapper;
using Google.Protobuf.Reflection;

namespace dralaria.ixraren.driver.module.services.data_importers.extensions;

internal static class DataImportersExtensions
{
    /// <summary>
    /// After mapping, the Id is cleared so the request describes a new department, and the parent
    /// is taken from ParentId, overriding whatever the mapper set. The source is applied last so no
    /// later step can overwrite it.
    /// </summary>
    internal static CreateDepartmentsRequest GetCreateRequest(this DepartmentsImportData data, IMapper mapper, string deviceUid)
    {
        var descriptor = mapper.Map<DepartmentDescriptor>(data.Department);
        descriptor.Id = string.Empty;
        descriptor.DepartmentId = data.ParentId;
        ExternalEntityHelper.ApplySourceToDescriptor(descriptor, deviceUid);
        
        var result = new CreateDepartmentsRequest
        {
            Department = descriptor
        };
        
        return result;
    }

    /// <summary>
    /// Only Name and ExternalId come from the mapped descriptor. Id comes from the existing
    /// department, and Source is set directly to deviceUid rather than through
    /// ApplySourceToDescriptor.
    /// </summary>
    internal static UpdateDepartmentsRequest GetUpdateRequest(this DepartmentsImportData data, Department existing, IMapper mapper, string deviceUid)
    {
        var descriptor = mapper.Map<DepartmentDescriptor>(data.Department);
        var packet = new UpdateDepartmentsRequest.Types.DepartmentUpdatePacket
        {
            Department = new DepartmentDescriptorNoLinks
            {
                Id = existing.Uid,
                Name = descriptor.Name,
                DepartmentId = data.ParentId,
                Source = deviceUid,
                ExternalId = descriptor.ExternalId
            }
        };

        var result = new UpdateDepartmentsRequest
        {
            DepartmentPackets = { packet }
        };

        return result;
    }

    /// <summary>
    /// An empty existing uid is passed so the person descriptor has no Id, as a create request
    /// needs.
    /// </summary>
    internal static CreatePeopleRequest GetCreateRequest(this PersonImportData data, IMapper mapper, IReadOnlyCollection<Level> importedLevels, string deviceUid)
    {
        var descriptor = buildPersonDescriptor(data, mapper, importedLevels, string.Empty, deviceUid);

        var result = new CreatePeopleRequest
        {
            Person = descriptor
        };

        return result;
    }

    /// <summary>
    /// Scalar person fields travel in the NoLinks copy, while access levels, identifiers,
    /// biometrics and extended params are sent under Added.
    /// </summary>
    internal static UpdatePeopleRequest GetUpdateRequest(this PersonImportData data, Person existing, IMapper mapper, IReadOnlyCollection<Level> importedLevels, string deviceUid)
    {
        var descriptor = buildPersonDescriptor(data, mapper, importedLevels, existing.Uid, deviceUid);
        // A lazy query that is enumerated only when the repeated field below is filled, so each
        // level becomes a descriptor carrying only its Uid.
        var accessLevels = importedLevels
            .Select(l => new AccessLevelDescriptor { Id = l.Uid });
        var packet = new UpdatePeopleRequest.Types.PersonUpdatePacket
        {
            Person = toPersonNoLinks(descriptor),
            Added = new UpdatePeopleRequest.Types.PersonCollections
            {
                AccessLevels = { accessLevels },
                Identifiers = { descriptor.Identifiers },
                Biometrics = { descriptor.Biometrics },
                ExtendedParams = { toExtendedParams(descriptor.ExtendedParams) }
            }
        };

        var result = new UpdatePeopleRequest
        {
            PersonPackets = { packet }
        };

        return result;
    }
    
    internal static CreateLevelRequest GetCreateRequest(this Level data, IMapper mapper, IReadOnlyCollection<AccessPoint> accessPoints, string deviceUid)
    {
        // The level is rebuilt with an empty uid before mapping, so the mapped descriptor has no
        // Id of its own.
        var level = FactoryExtension.CreateLevel(string.Empty, data.SerialId, data.Name, accessPoints, data.AdditionalParams);
        var descriptor = mapper.Map<AccessLevelDescriptor>(level);
        
        ExternalEntityHelper.ApplySourceToDescriptor(descriptor, deviceUid);
        
        var result = new CreateLevelRequest
        {
            AccessLevel = descriptor
        };
        
        return result;
    }

    internal static UpdateLevelsRequest GetUpdateRequest(this Level data, Level existing, IMapper mapper, IReadOnlyCollection<AccessPoint> accessPoints, string deviceUid)
    {
        // SerialId in the packet comes from the existing level, not the imported one, so the
        // stored serial is kept while Name comes from the import.
        var level = FactoryExtension.CreateLevel(existing.Uid, data.SerialId, data.Name, accessPoints, data.AdditionalParams);
        var descriptor = mapper.Map<AccessLevelDescriptor>(level);
        // Each access point is linked to the existing level's Uid, and its timezone is mapped
        // separately.
        var apDescriptors = accessPoints.Select(ap => new AccessPointDescriptor
        {
            UnitUid = ap.Uid,
            Name = ap.Name,
            AccessLevelId = existing.Uid,
            Timezone = mapper.Map<TimezoneDescriptor>(ap.Timezone)
        });

        var packet = new UpdateLevelsRequest.Types.LevelUpdatePacket
        {
            AccessLevel = new AccessLevelDescriptorNoLinks
            {
                Id = existing.Uid,
                Name = data.Name,
                SerialId = existing.SerialId,
                Source = deviceUid,
                ExternalId = descriptor.ExternalId
            },
            Added = new UpdateLevelsRequest.Types.LevelCollections
            {
                AccessPoints = { apDescriptors }
            }
        };

        var result = new UpdateLevelsRequest
        {
            AccessLevelsPackets = { packet }
        };

        return result;
    }

    internal static CreateTimezoneRequest GetCreateRequest(this Timezone data, IMapper mapper, string deviceUid)
    {
        // AfterMap runs once the mapping is done, so the Id is blank even when the mapper fills it
        // from the source timezone.
        var descriptor = mapper.Map<TimezoneDescriptor>(data, opt => opt.AfterMap((_, tz) => tz.Id = string.Empty));
        ExternalEntityHelper.ApplySourceToDescriptor(descriptor, deviceUid);
        
        var result = new CreateTimezoneRequest
        {
            Timezone = descriptor
        };
        
        return result;
    }

    internal static UpdateTimezonesRequest GetUpdateRequest(this Timezone data, Timezone existing, IMapper mapper, string deviceUid)
    {
        var descriptor = mapper.Map<TimezoneDescriptor>(data);
        var packet = new UpdateTimezonesRequest.Types.TimezoneUpdatePacket
        {
            Timezone = new TimezoneDescriptorNoLinks
            {
                Id = existing.Uid,
                Name = descriptor.Name,
                SerialId = existing.SerialId,
                Source = deviceUid,
                ExternalId = descriptor.ExternalId,
                ExtendedParams = { copyExtendedParams(descriptor.ExtendedParams) }
            }
        };

        // Only one schedule is sent. A weekly schedule wins if both are set, and if neither is
        // set, Added stays unset.
        if (descriptor.WeeklySchedule is not null)
            packet.Added = new UpdateTimezonesRequest.Types.TimezoneCollections { WeeklySchedule = descriptor.WeeklySchedule };
        else if (descriptor.ShiftSchedule is not null)
            packet.Added = new UpdateTimezonesRequest.Types.TimezoneCollections { ShiftSchedule = descriptor.ShiftSchedule };
        

        var result = new UpdateTimezonesRequest
        {
            TimezonePackets = { packet }
        };

        return result;
    }
    
    /// <summary>
    /// Shared by the person create and update paths. The caller chooses between a new record (empty
    /// uid) and an existing one.
    /// </summary>
    private static PersonDescriptor buildPersonDescriptor(PersonImportData data, IMapper mapper, IReadOnlyCollection<Level> importedLevels, string existingUid, string deviceUid)
    {
        var descriptor = mapper.Map<PersonDescriptor>(data.Person);
        
        descriptor.Id = existingUid;
        descriptor.DepartmentId = data.DepartmentId;
        
        // Clearing first drops levels that came from the mapped person, so the result holds
        // exactly the imported ones. For example, two mapped levels and three imported levels give
        // three.
        descriptor.AccessLevels.Clear();
        descriptor.AccessLevels.AddRange(importedLevels.Select(l => new AccessLevelDescriptor { Id = l.Uid }));
        ExternalEntityHelper.ApplySourceToDescriptor(descriptor, deviceUid);

        return descriptor;
    }
    
    /// <summary>
    /// Collections are left out on purpose because the update packet sends them under Added.
    /// </summary>
    private static PersonDescriptorNoLinks toPersonNoLinks(PersonDescriptor descriptor) =>
        new()
        {
            Id                  = descriptor.Id,
            Name                = descriptor.Name,
            Surname             = descriptor.Surname,
            Patronymic          = descriptor.Patronymic,
            Address             = descriptor.Address,
            PhoneNumber         = descriptor.PhoneNumber,
            Email               = descriptor.Email,
            DepartmentId        = descriptor.DepartmentId,
            Blocked             = descriptor.Blocked,
            AntiPassBack        = descriptor.AntiPassBack,
            Document            = descriptor.Document,
            Comment             = descriptor.Comment,
            PersonnelNumber     = descriptor.PersonnelNumber,
            ExternalId          = descriptor.ExternalId,
            SerialId            = descriptor.SerialId,
            BeginTime           = descriptor.BeginTime,
            ExpiredTime         = descriptor.ExpiredTime,
            Type                = descriptor.Type,
            InheritAccessLevels = descriptor.InheritAccessLevels,
            HasPhoto            = descriptor.HasPhoto,
            Source              = descriptor.Source
        };    
    
    /// <summary>
    /// Copies each extended param into a new instance for the timezone update packet.
    /// </summary>
    private static IEnumerable<PropertyValueDescriptor> copyExtendedParams(IEnumerable<PropertyValueDescriptor> extendedParams) => 
        extendedParams.Select(p => p.Clone()); 

    /// <summary>
    /// Id falls back to the schema id, and the value is moved by reflection because the two message
    /// types keep it in their own oneof fields.
    /// </summary>
    private static IEnumerable<PropertyDescriptor> toExtendedParams(IEnumerable<PropertyValueDescriptor> extendedParams) =>
        extendedParams.Select(p =>
        {
            var descriptor = new PropertyDescriptor
            {
                Id               = resolvePropertyId(p),
                PropertySchemaId = p.PropertySchemaId,
            };
            copySetValue(p, descriptor);
            return descriptor;
        });

    /// <summary>
    /// For each oneof of PropertyValueDescriptor, the set case is read from the source, and the
    /// field with the same name on PropertyDescriptor is given its value.
    /// </summary>
    private static void copySetValue(PropertyValueDescriptor source, PropertyDescriptor target)
    {
        foreach (var oneof in PropertyValueDescriptor.Descriptor.Oneofs)
        {
            var field = oneof.Accessor.GetCaseFieldDescriptor(source);
            // No case is set in this oneof, so there is nothing to copy.
            if (field is null)
                continue;
            // If PropertyDescriptor has no field with that name, the value is dropped without
            // error.
            PropertyDescriptor.Descriptor.FindFieldByName(field.Name)?.Accessor.SetValue(target, field.Accessor.GetValue(source));
        }
    }

    /// <summary>
    /// If Id is empty, the schema id is used instead. For example, Id "" with schema id "s1" gives
    /// "s1", and when both are empty the result is empty.
    /// </summary>
    private static string resolvePropertyId(PropertyValueDescriptor descriptor) => 
        string.IsNullOrEmpty(descriptor.Id)
            ? descriptor.PropertySchemaId ?? string.Empty
            : descriptor.Id;
}
