/*
 * Describes a Salto server as a controller unit whose address, port, message count and last event
 * time are read from its settings, each with a fallback default.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.salto.module.units;

/// <summary>
/// Salto Server Unit.
/// </summary>
internal class Server(string uid,
    string name,
    ISettings param) :
    IxrarenUnit(
        uid,
        consts.SaltoTypes.ROOT,
        name,
        UnitType.Controller,
        param)
{
    /// <summary>
    /// Falls back to the local loopback address when no IP is set.
    /// </summary>
    public string ServerIP => Settings.Get("param_ip", "127.0.0.1");

    public string ServerPort => Settings.Get("param_port", "7700");

    public string MsgCount => Settings.Get("param_msg_count", "200");

    /// <summary>
    /// An empty string means no last event time is stored.
    /// </summary>
    public string LastEventDT => Settings.Get("param_last_event_dt", "");
}
