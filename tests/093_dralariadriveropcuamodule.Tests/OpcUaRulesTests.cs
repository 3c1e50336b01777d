/*
 * Tests the OPC UA helper extensions and ConnectionParameters on DataValue and node objects built
 * in memory, with no server. KeyLocalizer returns the resource key followed by " {0}", so an
 * exception message begins with the key and the tests can assert on it.
 */
using dralaria.driver.opc.ua.module.extensions;
using dralaria.driver.opc.ua.module.models;
using Microsoft.Extensions.Localization;
using Opc.Ua;

namespace dralaria.driver.opc.ua.module.tests;

/// <summary>
/// The rules the module's jobs rest on: alarm limits and activation values, status classes, the unit type
/// and settings of a browsed node, and the security settings of a connection.
/// </summary>
public class OpcUaRulesTests
{
    private class KeyLocalizer : IStringLocalizer
    {
        public LocalizedString this[string name] => new(name, name + " {0}");
        /// <summary>
        /// Arguments are ignored, so formatted messages still begin with the bare key.
        /// </summary>
        public LocalizedString this[string name, params object[] arguments] => this[name];
        public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures) => [];
    }

    /// <summary>
    /// Status defaults to Good and the timestamp is the current UTC time.
    /// </summary>
    private static DataValue value(object v, uint status = StatusCodes.Good) => new(new Variant(v), status, DateTime.UtcNow);

    [Fact]
    public void Alarm_limits_are_inclusive_and_a_limit_of_another_type_is_refused()
    {
        var localizer = new KeyLocalizer();
        // Both limits are inclusive: 10 and 20 lie on the bounds and raise no alarm.
        Assert.False(value(10.0).IsAlarm("10", "20", localizer));
        Assert.False(value(20.0).IsAlarm("10", "20", localizer));
        Assert.True(value(9.5).IsAlarm("10", "", localizer));
        // A blank or whitespace limit counts as no limit, so only the maximum of 20 applies and
        // 20.5 is above it.
        Assert.True(value(20.5).IsAlarm(" ", "20", localizer));
        Assert.False(value(1000.0).IsAlarm("", "", localizer));
        // A bad status never gives an alarm, even though limits are set.
        Assert.False(value(null!, StatusCodes.BadCommunicationError).IsAlarm("10", "20", localizer));
        // The value is an int, so the limit 1.5 cannot be read as its type and the min-limit
        // message is thrown.
        var error = Assert.Throws<ArgumentException>(() => value(5).IsAlarm("1.5", "", localizer));
        Assert.StartsWith("msg_invalid_min_alarm_value", error.Message);
    }

    [Fact]
    public void A_variable_is_active_only_at_its_activation_value()
    {
        var localizer = new KeyLocalizer();
        Assert.True(value(true).IsEqualToValue("True", localizer));
        Assert.False(value(false).IsEqualToValue("True", localizer));
        // An empty activation value never matches, even for a text value.
        Assert.False(value("auto").IsEqualToValue("", localizer));
        Assert.False(value(null!, StatusCodes.BadCommunicationError).IsEqualToValue("True", localizer));
        // "three" cannot be read as an int, so the mismatch throws instead of returning false.
        Assert.Throws<ArgumentException>(() => value(3).IsEqualToValue("three", localizer));
    }

    [Fact]
    public void A_status_code_gives_its_class()
    {
        Assert.Equal("GOOD", StateExtension.GetStatusId(value(1)));
        Assert.Equal("UNCERTAIN", StateExtension.GetStatusId(value(1, StatusCodes.UncertainLastUsableValue)));
        Assert.Equal("BAD", StateExtension.GetStatusId(value(1, StatusCodes.BadCommunicationError)));
    }

    [Fact]
    public void A_browsed_node_gives_its_unit_type_and_settings()
    {
        var access = (byte)(AccessLevels.CurrentRead | AccessLevels.CurrentWrite);
        var numeric = new VariableNode { NodeId = new("ns=2;s=T"), NodeClass = NodeClass.Variable, Value = new Variant(1.5f), AccessLevel = access };
        var text = new VariableNode { NodeId = new("ns=2;s=X"), NodeClass = NodeClass.Variable, Value = new Variant("<xml/>") };
        var plant = new ObjectNode { NodeId = new("ns=2;s=P"), NodeClass = NodeClass.Object, EventNotifier = EventNotifiers.SubscribeToEvents };
        // A float value with read and write access gives the numeric type, while a text value or
        // no value gives the plain variable type.
        Assert.Equal("AX_OPC_UA_NUMERIC_VARIABLE", numeric.GetIxrarenType());
        Assert.Equal("AX_OPC_UA_VARIABLE", text.GetIxrarenType());
        Assert.Equal("AX_OPC_UA_VARIABLE", new VariableNode { NodeClass = NodeClass.Variable }.GetIxrarenType());
        Assert.Equal("AX_OPC_UA_OBJECT", plant.GetIxrarenType());

        var settings = numeric.GetSettings();
        Assert.Equal("ns=2;s=T", settings["param_node_id"]);
        // Access levels are written as flag names; an unset user access level gives "None".
        Assert.Equal("CurrentRead, CurrentWrite", settings["param_access_level"]);
        Assert.Equal("None", settings["param_user_access_level"]);
        Assert.Equal("Scalar", settings["param_value_rank"]);
        // The text value "<xml/>" is sent as an empty param_value.
        Assert.Equal("", text.GetSettings()["param_value"]);
        Assert.Equal("SubscribeToEvents", plant.GetSettings()["param_event_notifier"]);
        Assert.True(plant.IsSupportSubscribeToEvents());
    }

    [Fact]
    public void Security_codes_map_to_modes_and_policies()
    {
        var url = new Uri("opc.tcp://127.0.0.1:4840");
        // Security mode code 3 gives SignAndEncrypt and policy code 4 gives Basic256Sha256, while
        // codes 0 and 9 give Invalid and the None policy.
        Assert.Equal(MessageSecurityMode.SignAndEncrypt, new ConnectionParameters(url, "", "", 3, 4, 5000).SecurityMode);
        Assert.EndsWith("#Basic256Sha256", new ConnectionParameters(url, "", "", 3, 4, 5000).SecurityPolicy);
        Assert.Equal(MessageSecurityMode.Invalid, new ConnectionParameters(url, "", "", 0, 9, 5000).SecurityMode);
        Assert.EndsWith("#None", new ConnectionParameters(url, "", "", 0, 9, 5000).SecurityPolicy);
    }
}
