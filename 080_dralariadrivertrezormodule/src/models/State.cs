namespace dralaria.driver.trezor.module.models;

/// <summary>
/// Device States
/// </summary>
[Flags]
public enum State: byte
{
    /// <summary>
    /// Normal Status. All circuits in normal state.
    /// </summary>
    Normal = 0x00, //0 - ok: no alerts, power in range, relays off
     
    /// <summary>
    /// Alarm. Lets you know that there is a security alert on one of the device channels.
    /// </summary>
    Alarm = 0x01, // (bit0) - there is an alarm current
     
    /// <summary>
    /// Power. The power low alert bit is set if one of the monitored power supplies drops below a
    /// user-configurable threshold. The bit is reset when all monitored voltages return to their normal operating level.
    /// </summary>
    Power = 0x02, //(bit 1) - power supply drop

    /// <summary>
    /// Relay. The bit is set to 1 if the state or the controlled relay output is manually controlled.
    /// </summary>
    Relay = 0x04, //(bit 2) - managed outputs is on

    /// <summary>
    /// Disabled. If a channel is disabled, the higher-level status byte bit is set to 1.
    /// </summary>
    Disabled = 0x08, //(bit 3) - any configured channel disabled
     
    /// <summary>
    /// Tamper. Responds to opening of the housing.
    /// </summary>
    Tamper = 0x10, // (bit4) - any channel is broken
     
    /// <summary>
    /// ShortCircuit. Responds when the cable is shorted.
    /// </summary>
    ShortCircuit = 0x20, // (bit5) - any channel short-circuited
    
    /// <summary>
    /// ShortCircuitPrm. Additionally can be configured to respond to short circuits via an external tamper loop
    /// </summary>
    ShortCircuitPrm = 0x24, // (bit5) + bit2 - prm
    
    /// <summary>
    /// Unknown. Unknown device state.
    /// </summary>
    Unknown = 0xFF
}
