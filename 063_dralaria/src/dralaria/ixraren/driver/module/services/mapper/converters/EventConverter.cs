using AutoMapper;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.ixraren.driver.module.utility;
using dralaria.primitives.consts;
using dralaria.primitives.dto.meta;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces.messages;
using Drivers.Ixraren.V2;
using Google.Protobuf.WellKnownTypes;

namespace dralaria.ixraren.driver.module.services.mapper.converters;

/// <summary>
/// Maps the events the driver modules push on their buses, alone or as a package, to the module
/// stream's message. The access settings that the drivers set as objects go out as the host reads
/// them: an identifier as its code text, the card format as its number and a person as its uid.
/// </summary>
public class EventConverter : ITypeConverter<IEvent, ModuleMessage>, ITypeConverter<IEvents, ModuleMessage>
{
    private const string PERSON_UID = "person_uid";

    public ModuleMessage Convert(IEvent source, ModuleMessage destination, ResolutionContext context) =>
        new() { Event = toModuleEvent(source, context) };

    public ModuleMessage Convert(IEvents source, ModuleMessage destination, ResolutionContext context) => new()
    {
        EventPackage = new ModuleEventPackage { Events = { source.EventCollection.Select(e => toModuleEvent(e, context)) } }
    };

    private static ModuleEvent toModuleEvent(IEvent src, ResolutionContext ctx) => new()
    {
        Uid = src.Uid,
        DisplayName = src.UnitName ?? "",
        InternalType = src.InternalType,
        Timestamp = Timestamp.FromDateTime(src.WasOccurred.ToUniversalTime()),
        Event = new Drivers.Ixraren.V2.Event
        {
            Id = src.Id,
            Name = src.FriendlyName ?? "",
            Params = { src.Settings.ToParameters().Select(p => ctx.Mapper.Map<PropertyDescriptor>(toParam(p))) }
        },
        Phase = src.Type switch
        {
            EventType.Active => EEventPhase.Began,
            EventType.Off => EEventPhase.Ended,
            EventType.Periodical => EEventPhase.Periodical,
            EventType.Technical => EEventPhase.Technical,
            _ => EEventPhase.Momentary
        },
        Description = src.Description ?? "",
        Flags = { new ModuleEvent.Types.Flags { EVENTSKIPINDB = src.EventFlags?.SkipDbSave ?? false } }
    };

    private static Param toParam(Param param) => param.Value switch
    {
        IIdentifier identifier => param with { Value = identifier.GetHexCode(), DefaultValue = identifier.GetHexCode() },
        CardFormat format => param with { Type = "int32", Value = (int)format, DefaultValue = (int)format },
        Person person => param with { Id = PERSON_UID, Value = person.Uid, DefaultValue = person.Uid },
        _ => param
    };
}
