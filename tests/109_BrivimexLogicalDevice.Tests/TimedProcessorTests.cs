/*
 * Tests the timed state processors on their own, with no bus: temporary against permanent logical
 * states, buzzer cycles, LED blinking and colours, and the JSON names of states, commands and
 * events. Timed tests poll with Until. It checks a condition every 20 ms and gives up silently
 * after about 5 s, so the assertion after it is what fails on a timeout. StateChanged callbacks
 * record every change, in order, into a concurrent queue.
 */
using System.Collections.Concurrent;
using System.Json.Serialization;
using Brivimex.LogicalDevice.Commands;
using Brivimex.LogicalDevice.Events;
using Brivimex.LogicalDevice.States;
using Brivimex.LogicalDevice.TimedProcessors;
using Newtonsoft.Json.Linq;

namespace Brivimex.LogicalDevice.Tests;

public class TimedProcessorTests
{
    /// <summary>
    /// Does not throw on timeout; callers assert afterwards.
    /// </summary>
    private static async Task Until(Func<bool> condition)
    {
        for (var waited = 0; !condition() && waited < 5000; waited += 20) await Task.Delay(20);
    }

    [Fact]
    public async Task TemporaryStateEndsInThePermanentStateSetWhileItRan()
    {
        using var processor = new LogicalStateTimedProcessor(LogicalStateType.Off);

        // A 300 ms temporary On, then two permanent commands with the wait flag set (serialized as
        // wait_uncomplete). They do not end the temporary state: it stays On, and when it ends the
        // last permanent state given, Off, applies.
        processor.StateSet(new OutputLogicalOnArguments(TimeSpan.FromMilliseconds(300), false));
        processor.StateSet(new OutputLogicalOnArguments(null, true));
        processor.StateSet(new OutputLogicalOffArguments(null, true));
        var during = processor.State;
        await Until(() => processor.State == LogicalStateType.Off);

        Assert.Equal((LogicalStateType.On, LogicalStateType.Off), (during, processor.State));
    }

    [Fact]
    public void PermanentStateEndsTheTemporaryOneSoAWaitingTemporaryStateStartsAtOnce()
    {
        using var processor = new LogicalStateTimedProcessor(LogicalStateType.Off);

        processor.StateSet(new OutputLogicalOnArguments(TimeSpan.FromSeconds(30), false));
        // A permanent Off without the wait flag ends the 30 s temporary On at once. So the next
        // temporary On, even with the wait flag, has nothing to wait for and starts immediately.
        processor.StateSet(new OutputLogicalOffArguments(null, false));
        var cancelled = processor.State;
        processor.StateSet(new OutputLogicalOnArguments(TimeSpan.FromSeconds(30), true));

        Assert.Equal((LogicalStateType.Off, LogicalStateType.On), (cancelled, processor.State));
    }

    [Fact]
    public async Task BuzzerCyclesTheRepeatCountAndReturnsToItsPermanentState()
    {
        var states = new ConcurrentQueue<LogicalStateType>();
        using var buzzer = new BuzzerStateTimedProcessor(LogicalStateType.Off) { StateChanged = states.Enqueue };

        // Two 120 ms periods and a count of 2 give On, Off, On, Off. The extra 400 ms checks that
        // no further change follows.
        buzzer.SetStateCycle(new OutputBuzzerCycleArguments(TimeSpan.FromMilliseconds(120), TimeSpan.FromMilliseconds(120), 2));
        await Until(() => states.Count >= 4);
        await Task.Delay(400);

        Assert.Equal(new[] { LogicalStateType.On, LogicalStateType.Off, LogicalStateType.On, LogicalStateType.Off }, states);
        Assert.Equal(LogicalStateType.Off, buzzer.State);
    }

    [Fact]
    public async Task LedAlternatesItsColoursForTheDurationThenShowsItsPermanentColour()
    {
        var colours = new ConcurrentQueue<OutputLedColorType>();
        using var led = new LedStateTimedProcessor(OutputLedColorType.None) { StateChanged = colours.Enqueue };

        // Alternating every 100 ms for 350 ms shows Green and Red in turn, five colours, before
        // the permanent None.
        led.SetStateOn(new OutputLedOnArguments(TimeSpan.FromMilliseconds(100), OutputLedColorType.Green, duration: TimeSpan.FromMilliseconds(350)));
        await Until(() => led.State == OutputLedColorType.None);

        Assert.Equal(new[] { OutputLedColorType.Green, OutputLedColorType.Red, OutputLedColorType.Green, OutputLedColorType.Red, OutputLedColorType.Green, OutputLedColorType.None }, colours);
    }

    [Fact]
    public void LedTurnedOnWithoutColourShowsTheDefaultColourUntilTurnedOff()
    {
        using var led = new LedStateTimedProcessor(OutputLedColorType.None);

        // An On with no colour shows Default; the Off returns it to the permanent None.
        led.SetStateOn(new OutputLedOnArguments());
        var on = led.State;
        led.SetStateOff(new OutputLedOffArguments());

        Assert.Equal((OutputLedColorType.Default, OutputLedColorType.None), (on, led.State));
    }

    [Fact]
    public async Task LedTurnedOffWithoutDurationStaysOffThoughAnOffPhaseOrATimedOffWasShowing()
    {
        var coloursAfterOff = new ConcurrentQueue<OutputLedColorType>();
        using var blinking = new LedStateTimedProcessor(OutputLedColorType.None) { StateChanged = coloursAfterOff.Enqueue };
        using var timedOff = new LedStateTimedProcessor(OutputLedColorType.None);

        // With None as the alternate colour, the wait ends on an off phase of the blink. The queue
        // is cleared after the Off, so an empty queue proves the blinking does not resume.
        blinking.SetStateOn(new OutputLedOnArguments(TimeSpan.FromMilliseconds(100), OutputLedColorType.Green, colorAlternating: OutputLedColorType.None));
        await Until(() => blinking.State == OutputLedColorType.None);
        blinking.SetStateOff(new OutputLedOffArguments());
        coloursAfterOff.Clear();
        timedOff.SetStateOn(new OutputLedOnArguments(OutputLedColorType.Green));
        // A timed Off followed by a permanent Off: when the timed one ends, Green must not come
        // back.
        timedOff.SetStateOff(new OutputLedOffArguments(TimeSpan.FromMilliseconds(100)));
        timedOff.SetStateOff(new OutputLedOffArguments());
        await Task.Delay(400);

        Assert.Empty(coloursAfterOff);
        Assert.Equal((OutputLedColorType.None, OutputLedColorType.None), (blinking.State, timedOff.State));
    }

    [Fact]
    public void StatesAndCommandsMapToTheirWireNames()
    {
        // Serialized and parsed back as JObject, so the tests can see which wire names were
        // written.
        var state = new OutputLogicalState { Connected = true }.ToJsonString().FromJson<JObject>();
        var device = "{\"connected\":true,\"power\":\"failure\"}".FromJson<DeviceState>();
        var on = new OutputLogicalOnArguments(TimeSpan.FromSeconds(2), true).ToJsonString().FromJson<JObject>();
        var code = new InputReaderCodeReceivedEvent { Code = new("0A1B2C") }.ToJsonString().FromJson<JObject>();

        // An unset State is not written, and reading it back when absent gives Undefined.
        Assert.False(state.ContainsKey("state"));
        Assert.Equal(LogicalStateType.Undefined, "{\"connected\":true}".FromJson<OutputLogicalState>().State);
        Assert.Equal((PowerStateType.Failure, TamperStateType.Undefined), (device.Power, device.Tamper));
        // The duration is written in milliseconds: 2 s becomes 2000.
        Assert.Equal((2000, true), (on.Value<int>("duration"), on.Value<bool>("wait_uncomplete")));
        // Optional fields of the code event are left out when unset.
        Assert.False(code.ContainsKey("bit_count") || code.ContainsKey("format"));
    }
}
