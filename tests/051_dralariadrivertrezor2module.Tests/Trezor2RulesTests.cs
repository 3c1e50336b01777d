/*
 * Checks the static rules that turn server text into state ids. Event type names are matched as
 * whole names, in English or Russian. For the activate/deactivate type, the message decides
 * between OFF and NORMAL. Unknown names fall back to SYS_INFO. Circle statuses match only exactly,
 * so a differently worded status gives UNKNOWN.
 */
using dralaria.driver.trezor2.module.extensions;

namespace dralaria.driver.trezor2.tests;

/// <summary>
/// How the server's event names, messages and circle statuses are read.
/// </summary>
public class Trezor2RulesTests
{
    [Theory]
    [InlineData("Alarm", null, "ALARM")]
    [InlineData("Обрыв кабеля", null, "CABLE_BREAK")]
    [InlineData("block opening", null, "TAMPER")]
    [InlineData("broken circle restored", null, "CONNECTED")]
    [InlineData("activate/deactivate", "device 1.1 disabled", "OFF")]
    [InlineData("activate/deactivate", "disable and enable", "OFF")]
    [InlineData("Активация/Деактивация", "Активация", "NORMAL")]
    [InlineData("something new", null, "SYS_INFO")]
    public void Event_names_map_whole_and_messages_by_keyword(string type, string? message, string expected) =>
        Assert.Equal(expected, Trezor2EventMapping.MapEventType(type, message));

    [Fact]
    public void Circle_statuses_match_exactly_or_are_unknown()
    {
        Assert.Equal("UNABLE_CONNECT", StateExtensions.MapCircleStatus("unable to connect"));
        Assert.Equal("UNKNOWN", StateExtensions.MapCircleStatus("Normal"));
    }
}
