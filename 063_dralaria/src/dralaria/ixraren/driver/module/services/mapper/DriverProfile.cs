/*
 * An AutoMapper profile that translates between the driver API's protobuf messages and the
 * module's own models. Complex shapes go to converter classes. Simple ones use lambdas or member
 * mapping, and the helpers below handle recursion over settings and units. Nested types are mapped
 * again through ctx.Mapper, so each of those needs a map registered in this profile.
 */
using AutoMapper;
using dralaria.ixraren.driver.module.services.mapper.converters;
using dralaria.lib.metrics.module.models;
using dralaria.primitives.consts;
using dralaria.primitives.dto;
using dralaria.primitives.dto.meta;
using dralaria.primitives.extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Drivers.Ixraren.V2;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using Event = dralaria.primitives.dto.meta.Event;
using ResetOperation = dralaria.primitives.dto.meta.ResetOperation;
using State = dralaria.primitives.dto.meta.State;
using Unit = dralaria.primitives.dto.meta.Unit;

namespace dralaria.ixraren.driver.module.services.mapper;

/// <summary>
/// Maps between the driver API messages and the driver modules' meta, settings and units.
/// </summary>
public class DriverProfile : Profile
{
    public DriverProfile()
    {
        CreateMap<Param, PropertyDescriptor>().ConvertUsing<ParamConverter>();
        CreateMap<PropertyCategory[], PropertyCategoryDescriptor>().ConvertUsing<ParamConverter>();
        CreateMap<PerformActionRequest, IAction>().ConvertUsing<ActionConverter>();
        CreateMap<boilerplate.data.model.Progression, Drivers.Ixraren.V2.Progression>().ConvertUsing<ProgressionConverter>();
        CreateMap<ConfigProgress, Drivers.Ixraren.V2.Progression>().ConvertUsing<ProgressionConverter>();
        CreateMap<MetricScrape, IEnumerable<StatisticMessage>>().ConvertUsing<MetricsConverter>();

        CreateMap<RepeatedField<PropertyDescriptor>, ISettings>().ConvertUsing(src => toSettings(src));
        // Each parameter that ToParameters returns is mapped through ctx.Mapper, so its type needs
        // a map to PropertyDescriptor.
        CreateMap<ISettings, RepeatedField<PropertyDescriptor>>().ConvertUsing((src, _, ctx) =>
            new RepeatedField<PropertyDescriptor> { src.ToParameters().Select(p => ctx.Mapper.Map<PropertyDescriptor>(p)) });
        // ToList builds all units, with their child trees, when the map runs, not later when the
        // result is enumerated.
        CreateMap<RepeatedField<UnitDescriptor>, IEnumerable<IUnit>>().ConvertUsing(src => src.Select(toUnit).ToList());

        CreateMap<Unit, UnitDescriptor>().ConvertUsing((src, _, ctx) => new UnitDescriptor
        {
            Uid = src.Uid,
            InternalType = src.InternalType,
            LocalizedInternalType = src.LocalizedInternalType,
            DisplayName = src.DisplayName,
            Type = src.Type,
#pragma warning disable CS0612
            Status = (EUnitStatus)src.Status,
#pragma warning restore CS0612
            Properties = { src.Properties.Select(p => ctx.Mapper.Map<PropertyDescriptor>(p)) },
            PropertyCategory = ctx.Mapper.Map<PropertyCategoryDescriptor>(src.PropertyCategories),
            ResetOperations = { src.ResetOperations.Select(r => ctx.Mapper.Map<Drivers.Ixraren.V2.ResetOperation>(r)) },
            Units = { src.Units.Select(u => ctx.Mapper.Map<UnitDescriptor>(u)) }
        });
        CreateMap<ResetOperation, Drivers.Ixraren.V2.ResetOperation>();
        // The state type is also cast numerically, so the numbering of the two enums has to match.
        CreateMap<State, Drivers.Ixraren.V2.State>()
            .ForMember(d => d.Type, o => o.MapFrom(s => (Drivers.Ixraren.V2.State.Types.EStateType)s.Type));
        // A null Params becomes an empty array, giving an event with no params.
        CreateMap<Event, Drivers.Ixraren.V2.Event>()
            .ForMember(d => d.Params, o => o.MapFrom(s => s.Params ?? Array.Empty<Param>()));
        CreateMap<Reaction, Drivers.Ixraren.V2.Action>();
        // Icons, lines and areas are ignored, so they stay empty in the mapped Visualization.
        CreateMap<Visual, Visualization>()
            .ForMember(d => d.Icons, o => o.Ignore())
            .ForMember(d => d.Lines, o => o.Ignore())
            .ForMember(d => d.Areas, o => o.Ignore());
        CreateMap<IconState, Icon>();
        CreateMap<LineState, Line>();
        CreateMap<AreaState, Area>();

        // What the driver modules push on their buses, as the module stream's messages.
        CreateMap<IEvent, ModuleMessage>().ConvertUsing<EventConverter>();
        CreateMap<IEvents, ModuleMessage>().ConvertUsing<EventConverter>();
        // A single state becomes one Event, and IStates becomes one package with an event for each
        // state, in collection order.
        CreateMap<IState, ModuleMessage>().ConvertUsing(src => new ModuleMessage { Event = toModuleEvent(src) });
        CreateMap<IStates, ModuleMessage>().ConvertUsing(src => new ModuleMessage
        {
            EventPackage = new ModuleEventPackage { Events = { src.StatesCollection.Select(toModuleEvent) } }
        });
        CreateMap<IUnitStatus, ModuleMessage>().ConvertUsing(src => new ModuleMessage
        {
            Event = new ModuleEvent
            {
                Uid = src.Uid,
                DisplayName = src.DisplayName,
                InternalType = src.InternalType,
                Timestamp = Timestamp.FromDateTime(DateTime.UtcNow),
                Status = toStatus(src.IsActive)
            }
        });
        CreateMap<primitives.poco.interfaces.IMessage, ModuleMessage>().ConvertUsing(src => new ModuleMessage
        {
            Log = new LogMessage { Level = ELogLevel.LlInfo, Message = $"{src.FriendlyName} {src.Description}".Trim() }
        });

        // The "2" requests carry the same fields, under the same numbers, as the older UnitsRequest.
        CreateMap<ListUnitsFactoryRequest, UnitsRequest>().ConvertUsing(src => reparse<UnitsRequest>(src));
        CreateMap<ListUnitsActionsRequest, UnitsRequest>().ConvertUsing(src => reparse<UnitsRequest>(src));
        CreateMap<ListUnitsVisualizationsRequest, UnitsRequest>().ConvertUsing(src => reparse<UnitsRequest>(src));
        CreateMap<ListUnitsEventsRequest, UnitsRequest>().ConvertUsing(src => reparse<UnitsRequest>(src));
        CreateMap<ListUnitsStatesRequest, UnitsRequest>().ConvertUsing(src => reparse<UnitsRequest>(src));
        CreateMap<ListCurrentStatesRequest, UnitsRequest>().ConvertUsing(src => reparse<UnitsRequest>(src));
        // The initialize request is converted the same way, by field number.
        CreateMap<InitializeModuleRequest, InitalizeModuleRequest>().ConvertUsing(src => reparse<InitalizeModuleRequest>(src));
    }

    private static EUnitStatus toStatus(bool? isActive) => isActive switch
    {
        true => EUnitStatus.UnitStatusActive,
        false => EUnitStatus.UnitStatusInactive,
        null => EUnitStatus.UnitStatusUnspecified
    };

    /// <summary>
    /// Null strings are replaced with "" because protobuf string setters reject null.
    /// ToUniversalTime is needed because Timestamp.FromDateTime accepts only UTC values. Level is
    /// cast numerically to the state type, and IsActive chooses Began over Ended.
    /// </summary>
    private static ModuleEvent toModuleEvent(IState src) => new()
    {
        Uid = src.Uid,
        DisplayName = src.UnitName ?? "",
        InternalType = src.InternalType,
        Timestamp = Timestamp.FromDateTime(src.WasOccurred.ToUniversalTime()),
        State = new Drivers.Ixraren.V2.State
        {
            Id = src.State,
            Name = src.FriendlyName ?? "",
            Type = (Drivers.Ixraren.V2.State.Types.EStateType)src.Level
        },
        Phase = src.IsActive ? EEventPhase.Began : EEventPhase.Ended,
        Description = src.Description ?? ""
    };

    /// <summary>
    /// The source is serialized and parsed again as T, so fields match by number and not by name.
    /// Fields that T does not declare are kept as unknown fields.
    /// </summary>
    private static T reparse<T>(Google.Protobuf.IMessage source) where T : IMessage<T>, new() =>
        new MessageParser<T>(() => new T()).ParseFrom(source.ToByteString());

    /// <summary>
    /// ToDictionary throws on two properties with the same Id. A ValueProperties entry becomes a
    /// nested settings object through recursion, and a property with no value set becomes an Empty
    /// instance.
    /// </summary>
    private static ISettings toSettings(IEnumerable<PropertyDescriptor> properties) =>
        properties.ToDictionary(p => p.Id, p => p.ValueCase switch
        {
            PropertyDescriptor.ValueOneofCase.ValueString => p.ValueString,
            PropertyDescriptor.ValueOneofCase.ValueInt32 => p.ValueInt32,
            PropertyDescriptor.ValueOneofCase.ValueDouble => p.ValueDouble,
            PropertyDescriptor.ValueOneofCase.ValueBool => p.ValueBool,
            PropertyDescriptor.ValueOneofCase.ValueInt64 => p.ValueInt64,
            PropertyDescriptor.ValueOneofCase.ValueUint64 => p.ValueUint64,
            PropertyDescriptor.ValueOneofCase.ValueProperties => toSettings(p.ValueProperties.Properties),
            _ => (object)new primitives.dto.meta.Empty()
        }).CreateSettings();

    private static IUnit toUnit(UnitDescriptor descriptor)
    {
        // The first UnitType whose GetUnitType equals descriptor.Type is used. If none matches,
        // FirstOrDefault returns the enum's default value.
        var type = System.Enum.GetValues<UnitType>().FirstOrDefault(t => t.GetUnitType() == descriptor.Type);
        var unit = new IxrarenUnit(descriptor.Uid, descriptor.InternalType, descriptor.DisplayName, type, toSettings(descriptor.Properties));
        foreach (var child in descriptor.Units)
            unit.AddChild(toUnit(child));
        return unit;
    }
}
