/*
 * Describes a unit through identity strings, arrays of visuals, states, events, actions,
 * properties, property categories and reset operations, and nested child units. Record equality
 * compares the array members by reference, so two units whose arrays hold equal contents in
 * separate instances are not equal.
 */
namespace dralaria.primitives.dto.meta;

public record Unit
{
    public string Uid { get; init; } = "";
    public string InternalType { get; init; } = "";
    public string LocalizedInternalType { get; init; } = "";
    public string DisplayName { get; init; } = "";
    public string Type { get; init; } = "";

    [Obsolete] public int Status { get; init; }
    /// <summary>
    /// Array members default to empty rather than null, so a parameterless-constructed unit can be
    /// iterated directly; init blocks reassignment but not changes to elements.
    /// </summary>
    public Visual[] Visuals { get; init; } = [];
    public State[] States { get; init; } = [];
    public Event[] Events { get; init; } = [];
    public Reaction[] Actions { get; init; } = [];
    public Param[] Properties { get; init; } = [];
    public PropertyCategory[] PropertyCategories { get; init; } = [];
    public ResetOperation[] ResetOperations { get; init; } = [];
    /// <summary>
    /// Children of the same type, letting a unit form a tree of any depth.
    /// </summary>
    public Unit[] Units { get; init; } = [];

    public Unit()
    {
    }

    public Unit(string uid, string internalType, string localizedInternalType, string displayName, string type,
        int status,
        Visual[] visuals, State[] states, Event[] events, Reaction[] actions, Param[] properties,
        PropertyCategory[] propertyCategories, ResetOperation[] resetOperations, Unit[] units)
    {
        // Stores each argument as given, so passing null replaces the empty defaults.
        Uid = uid;
        InternalType = internalType;
        LocalizedInternalType = localizedInternalType;
        DisplayName = displayName;
        Type = type;
        Status = status;
        Visuals = visuals;
        States = states;
        Events = events;
        Actions = actions;
        Properties = properties;
        PropertyCategories = propertyCategories;
        ResetOperations = resetOperations;
        Units = units;
    }
}
