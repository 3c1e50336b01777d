/*
 * Checks that StatesContainer switches grouped states: ARMED and DISARMED form one group, and a
 * state that becomes active turns its partner off.
 */
using dralaria.lib.driver.states;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.lib.driver.Tests;

public class StatesContainerTests
{
    /// <summary>
    /// Minimal IState where only State and IsActive vary; the other members are fixed values.
    /// </summary>
    private sealed record TestState(string State, bool IsActive) : IState
    {
        public Guid ModelUID { get; } = Guid.NewGuid();
        public string Uid => "unit";
        public string InternalType => "UNIT";
        public string UnitName => "unit";
        public string FriendlyName => State;
        public string Description => State;
        public DateTime WasOccurred => DateTime.Now;
        public AlarmLevel Level => default;
    }

    [Fact]
    public void Update_SwitchesOffGroupPartnersOnlyWhenTheStateEnters()
    {
        var states = new StatesContainer("unit", [["ARMED", "DISARMED"]]);
        states.Update(new TestState("ARMED", true));

        // An inactive DISARMED update leaves ARMED active; only entering a state turns its
        // partners off.
        states.Update(new TestState("DISARMED", false));
        Assert.True(states.StatesCollection.Single(x => x.State == "ARMED").IsActive);

        states.Update(new TestState("DISARMED", true));
        Assert.False(states.StatesCollection.Single(x => x.State == "ARMED").IsActive);
    }
}
