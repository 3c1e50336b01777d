/*
 * Captures a snapshot of a device: its owner id and a sorted list of state strings, so that two
 * snapshots can be compared. The Create factories choose a subclass from the internal type name,
 * either door or CAN controller, and fall back to the base class otherwise. Each factory works
 * from an IUnit or an LDriverFullInfo, and either takes one given state or reads the current
 * states. Equality and hashing depend on the owner id and the sorted states, so the same states
 * given in a different order compare equal.
 */
using System.Collections.Immutable;
using dralaria.driver.beltano.grpc.common;
using dralaria.primitives.poco.interfaces;
using dralaria.driver.beltano.module.extensions;
using System.Collections.Generic;

namespace dralaria.driver.beltano.models;

public class BeltanoState : IEquatable<BeltanoState>
{
    public BeltanoId OwnerId { get; }
    public ImmutableArray<string> StateIds { get; }

    public static BeltanoState Create(IUnit unit, string stateId)
    {
        // Any internal type other than the two listed produces a plain BeltanoState.
        return unit.InternalType switch
        {
            "AX_BELTANO_DOOR" => new BeltanoDoorState(unit, stateId),
            "AX_BELTANO_CAN_CONTROLLER" => new BeltanoCanControllerState(unit, stateId),
            _ => new BeltanoState(unit, stateId)
        };
    }

    public static BeltanoState Create(IUnit unit)
    {
        return unit.InternalType switch
        {
            "AX_BELTANO_DOOR" => new BeltanoDoorState(unit),
            "AX_BELTANO_CAN_CONTROLLER" => new BeltanoCanControllerState(unit),
            _ => new BeltanoState(unit)
        };
    }

    public static BeltanoState Create(LDriverFullInfo driver, string stateId)
    {
        return driver.GetInternalType() switch
        {
            "AX_BELTANO_DOOR" => new BeltanoDoorState(driver, stateId),
            "AX_BELTANO_CAN_CONTROLLER" => new BeltanoCanControllerState(driver, stateId),
            _ => new BeltanoState(driver, stateId)
        };
    } 
    
    public static BeltanoState Create(LDriverFullInfo driver)
    {
        return driver.GetInternalType() switch
        {
            "AX_BELTANO_DOOR" => new BeltanoDoorState(driver),
            "AX_BELTANO_CAN_CONTROLLER" => new BeltanoCanControllerState(driver),
            _ => new BeltanoState(driver)
        };
    } 
    
    protected BeltanoState(IUnit unit)
    {
        OwnerId = unit.GetBeltanoId();
        // Only states flagged active are kept.
        StateIds = unit
            .ListCurrentStates
            .StatesCollection
            .Where(state => state.IsActive)
            .Select(state =>state.State).ToImmutableArray();
        // Sorting lets Equals compare position by position. For example, ["B","A"] and ["A","B"]
        // both become ["A","B"].
        StateIds = StateIds.Sort();
    }

    protected BeltanoState(IUnit unit, string stateId)
    {
        OwnerId = unit.GetBeltanoId();
        // With a single state the sort changes nothing, but every constructor keeps the
        // sorted-list rule.
        StateIds = ImmutableArray.Create(stateId);
        StateIds = StateIds.Sort();
    }

    protected BeltanoState(LDriverFullInfo driver)
    {
        OwnerId = new BeltanoId(driver.Id);

        var states = new List<string>();
        // The device state contributes exactly one string, and subclasses can add more through
        // getAdditionalStates. This virtual call runs inside the base constructor, before any
        // subclass constructor body. An override therefore must not rely on fields that the
        // subclass sets in its own constructor.
        states.Add(getStateIdByDeviceState(driver.State));
        states.AddRange(getAdditionalStates(driver));
        
        StateIds = states.ToImmutableArray();
        StateIds = StateIds.Sort();
    }
    
    protected BeltanoState(LDriverFullInfo driver, string stateId)
    {
        OwnerId = new BeltanoId(driver.Id);
        StateIds = ImmutableArray.Create(stateId);
        StateIds = StateIds.Sort();
    }

    /// <summary>
    /// Any enum value not listed maps to STATE_UNKNOWN.
    /// </summary>
    private string getStateIdByDeviceState(DeviceStateEnum state)
    {
        return state switch
        {
            DeviceStateEnum.Ok => "STATE_OK",
            DeviceStateEnum.Malfunction => "STATE_MALFUNCTION",
            DeviceStateEnum.WrongDriverType => "STATE_WRONG_DRIVER_TYPE",
            DeviceStateEnum.Activating => "STATE_ACTIVATING",
            DeviceStateEnum.Shutdowning => "STATE_SHUTDOWNING",
            DeviceStateEnum.Shutdowned => "STATE_SHUTDOWNED",
            _ => "STATE_UNKNOWN"
        };
    }

    /// <summary>
    /// The base class adds no extra states.
    /// </summary>
    protected virtual string[] getAdditionalStates(LDriverFullInfo driverInfo)
    {
        return Array.Empty<string>();
    }
    
    /// <summary>
    /// The length check comes first, then each pair of state strings is compared in order. This
    /// works only because every constructor sorts StateIds.
    /// </summary>
    public bool Equals(BeltanoState other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(this, other))
            return true;
        
        if (OwnerId != other.OwnerId)
            return false;

        if (StateIds.Length != other.StateIds.Length)
            return false;
        
        var len = StateIds.Length;
        for (int i = 0; i < len; i++)
            if (StateIds[i] != other.StateIds[i])
                return false;

        return true;
    }

    public override int GetHashCode()
    {
        // The hash combines the owner id and the states in their sorted order, so equal snapshots
        // hash the same.
        HashCode code = new HashCode();
        code.Add(OwnerId);
        foreach (var state in StateIds)
            code.Add(state);
        return code.ToHashCode();
    }
}
