using System;
using System.Collections;


using dralaria.driver.peridect_plus.module.consts;


using Device = dralaria.driver.peridect_plus.module.api.models.Device;


namespace dralaria.driver.peridect_plus.module.api.models;

/// <summary> Eszközállapot. </summary>
///
/// <remarks> Ez az objektum azon input/output jellemzők a motor eszközből amit küld a driver-nek. </remarks>
/// <param name="Magic"> Mágikus azonosító szám. </param>
/// <param name="ProtocolVersion"> Protokoll verzió. </param>
/// <param name="Time"> UTC idő. </param>
/// <param name="MessageCounter"> Bejövő üzenetek 32 bites számlálója. </param>
/// <param name="SensorsAnalog"> 8 bites analóg mintavétel. Index: <see cref="PeridectState.Outputs" /> </param>
/// <param name="SensorsPrealarm"> Digitális pre-alarm aktiváltság. Index: <see cref="PeridectState.Outputs" /> </param>
/// <param name="SensorsAlarm1"> Digitális alarm aktiváltság (AL_1). Index: <see cref="PeridectState.Outputs" /> </param>
/// <param name="SensorsAlarm2"> Digitális alarm aktiváltság (AL_2). Index: <see cref="PeridectState.Outputs" /> </param>
/// <param name="InputsSabotage"> <see cref="Device.Inputs">Tamper bemenetek</see> aktiváltság. Index: <see cref="PeridectState.InputsAlarm" /> </param>
/// <param name="InputsAlarm"> <see cref="Device.Inputs">Digitális bemenetek</see> aktiváltság. Index: <see cref="PeridectState.InputsAlarm" /> </param>
/// <param name="Errors"> 8 bites hibakészlet. </param>
/// <param name="Outputs"> <see cref="Device.Outputs">Relé</see> aktiváltság. Index: <see cref="PeridectState.Outputs" /> </param>
/// <param name="DevErrors"> LCP eszközök hibakészlete, ahol: nincs kapcsolat, vagy konfigurációs hiba. Index: <see cref="PeridectState.LcpStatus" /> </param>
/// <param name="LcpStatus"> Lcp-k állapota. Index: <see cref="PeridectState.LcpStatus" /> </param>
/// <param name="LcpDspCount"> LCP eszközök DSP ciklusszáma. Index: <see cref="PeridectState.LcpStatus" /> </param>
/// <param name="CamErrors"> LCP kimeneti relék záró és nyitó hibasorok. Index: <see cref="PeridectState.LcpStatus" /></param>
/// <param name="ErrorText"> A teljes eszköz hibakészletének TXT leírása. </param>
/// <param name="LcpInputsSabotage"> LCP tamper bemenetek aktiváltsága. Index: <see cref="PeridectState.LcpInputsSabotage" /> </param>
/// <param name="LcpInputsAlarm"> LCP digitális bemenetek aktiváltsága. Index: <see cref="PeridectState.LcpInputsSabotage" /> </param>
/// <param name="LcpInputsMissing"> Hiányzó LCP bemenetek. Index: <see cref="PeridectState.LcpInputsSabotage" /> </param>
public record PeridectState(uint Magic,
    uint ProtocolVersion,
    DateTime Time,
    DeviceMode Mode,
    uint MessageCounter,
    byte[] SensorsAnalog,
    BitArray SensorsPrealarm,
    BitArray SensorsAlarm1,
    BitArray SensorsAlarm2,
    BitArray InputsSabotage,
    BitArray InputsAlarm,
    ErrorState Errors,
    BitArray Outputs,
    BitArray DevErrors,
    LcpStatus[] LcpStatus,
    ushort[] LcpDspCount,
    BitArray CamErrors,
    string ErrorText,
    BitArray LcpInputsSabotage,
    BitArray LcpInputsAlarm,
    BitArray LcpInputsMissing);

/// <summary> Hibakészlet. </summary>
///
/// <param name="Iop485Error"> IOP485 hiba. </param>
/// <param name="IopLanError"> IOP olvasó LAN hiba. </param>
/// <param name="EthernetError"> Ethernet link ok, de cím hiba. </param>
/// <param name="OnvifError"> ONVIF/AXCORE hiba. </param>
/// <param name="RtcError"> Belső RTC(real time clock) hiba. </param>
/// <param name="Temp1Error"> Hőmérséklet figyelés 1 hiba. </param>
/// <param name="Temp2Error"> Hőmérséklet figyelés 2 hiba. </param>
/// <param name="Lcp"> LCP összes eszköz lista, LCP hibakészlete, ahol: nincs kapcsolat, vagy konfigurációs hiba. </param>
public record struct ErrorState(bool Iop485Error,
    bool IopLanError,
    bool EthernetError,
    bool OnvifError,
    bool RtcError,
    bool Temp1Error,
    bool Temp2Error,
    LcpErrorState[] Lcp);
