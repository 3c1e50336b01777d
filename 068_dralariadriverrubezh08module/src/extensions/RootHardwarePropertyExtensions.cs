using System;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.rubezh_08.module.extensions;

/// <summary>
/// Typed getters over the panel's stored settings groups. Every method here casts the node to
/// IxrarenUnit, fetches a named group, and reads one key with a fallback. That fallback is the type's
/// default (0 or false) unless a method says otherwise. The key strings must match those used when
/// the configuration is stored, or every reader silently gets its fallback.
/// </summary>
internal static class RootHardwarePropertyExtensions
{
  #region COMMON

  /// <summary>
  /// The direct cast throws InvalidCastException when the node is not an IxrarenUnit, so these
  /// extensions only work on nodes of that type. The group is looked up again on every getter call,
  /// so reading many fields repeats the lookup each time.
  /// </summary>
  public static ISettings GetBcpAccessSettings<T>(this RootNode<T> unit) where T : IDisposable =>
    ((IxrarenUnit)unit).Settings.Get<ISettings>("bcp_access_settings");

  /// <summary>
  /// The fallback is default(uint), so the value is read as uint, and a missing key gives 0.
  /// Widening or narrowing the stored field means changing this fallback's type along with the
  /// return type.
  /// </summary>
  public static uint GetBcpAccessAdminPass<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpAccessSettings().Get("bcp_access_data_admin_password", default(uint));

  /// <summary>
  /// This getter and the next two all read one byte each from the same access group. Each fallback
  /// is 0, so a missing key and an explicit 0 give the same result.
  /// </summary>
  public static byte GetBcpAccessTryNumber<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpAccessSettings().Get("bcp_access_data_try_number", default(byte));

  public static byte GetBcpAccessLockoutTime<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpAccessSettings().Get("bcp_access_data_lockout_time", default(byte));

  /// <summary>
  /// The key ends in auto_close_session, not in auto_close_time as the method name does. The key
  /// string, not the method name, is what must match the stored configuration.
  /// </summary>
  public static byte GetBcpAccessAutoCloseTime<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpAccessSettings().Get("bcp_access_data_auto_close_session", default(byte));

  #endregion

  #region Printer

  /// <summary>
  /// Each printer getter below fetches this group again, so reading all eleven printer fields looks
  /// up the group eleven times.
  /// </summary>
  public static ISettings GetBcpPrinterSettings<T>(this RootNode<T> unit) where T : IDisposable =>
    ((IxrarenUnit)unit).Settings.Get<ISettings>("bcp_printer_settings");

  /// <summary>
  /// This getter and the next two each read a ushort. A missing key gives 0 for each.
  /// </summary>
  public static ushort GetBcpPrinterCodePage<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpPrinterSettings().Get("bcp_printer_code_page", default(ushort));

  public static ushort GetBcpPrinterMode<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpPrinterSettings().Get("bcp_printer_mode", default(ushort));

  public static ushort GetBcpPrinterEolMode<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpPrinterSettings().Get("bcp_printer_eol_mode", default(ushort));

  /// <summary>
  /// All eight printer filter flags fall back to false. An unconfigured printer therefore reports
  /// every filter as off.
  /// </summary>
  public static bool GetBcpPrinterFilterAccessInfo<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpPrinterSettings().Get("bcp_printer_filter_access_info", false);

  public static bool GetBcpPrinterFilterAlarmInfo<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpPrinterSettings().Get("bcp_printer_filter_alarm_info", false);

  public static bool GetBcpPrinterFilterEdInfo<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpPrinterSettings().Get("bcp_printer_filter_ed_info", false);

  public static bool GetBcpPrinterFilterTechnoInfo<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpPrinterSettings().Get("bcp_printer_filter_techno_info", false);

  public static bool GetBcpPrinterFilterOtherInfo<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpPrinterSettings().Get("bcp_printer_filter_other_info", false);

  public static bool GetBcpPrinterFilterAlarm<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpPrinterSettings().Get("bcp_printer_filter_alarm", false);

  public static bool GetBcpPrinterFilterTrouble<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpPrinterSettings().Get("bcp_printer_filter_trouble", false);

  public static bool GetBcpPrinterFilterConfig<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpPrinterSettings().Get("bcp_printer_filter_config", false);

  #endregion

  #region PC

  /// <summary>
  /// The two license getters further down read from this group too, so they share its key namespace
  /// with the link settings.
  /// </summary>
  public static ISettings GetBcpPcSettings<T>(this RootNode<T> unit) where T : IDisposable =>
    ((IxrarenUnit)unit).Settings.Get<ISettings>("bcp_pc_settings");

  /// <summary>
  /// This flag and bcp_pc_reg_connect_lost fall back to false. The mode, baud rate and interface
  /// values are bytes that fall back to 0.
  /// </summary>
  public static bool GetBcpPcRemoteConsoleDisable<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpPcSettings().Get("bcp_pc_remote_console_disable", false);

  public static byte GetBcpPcRemoteConfigMode<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpPcSettings().Get("bcp_pc_remote_config_mode", default(byte));

  public static byte GetBcpPcRemoteControlMode<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpPcSettings().Get("bcp_pc_remote_control_mode", default(byte));

  public static bool GetBcpPcRegConnectLost<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpPcSettings().Get("bcp_pc_reg_connect_lost", false);

  public static byte GetBcpPcMode<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpPcSettings().Get("bcp_pc_mode", default(byte));

  public static byte GetBcpPcBaudRate<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpPcSettings().Get("bcp_pc_baud_rate", default(byte));

  public static byte GetBcpPcInterface<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpPcSettings().Get("bcp_pc_interface", default(byte));

  #endregion

  #region PC_LICENSE

  /// <summary>
  /// The license is returned as the stored text and is not parsed or checked here. A missing key
  /// yields string.Empty.
  /// </summary>
  public static string GetBcpPcProtocolLicense<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpPcSettings().Get("bcp_pc_protocol_license", string.Empty);

  public static string GetBcpPcControlLicense<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpPcSettings().Get("bcp_pc_control_license", string.Empty);

  #endregion

  #region SULINES

  /// <summary>
  /// This reads the group stored under bcp_rnet_settings, and its keys use the bcp_rnet_ prefix,
  /// even though the methods say SuLine.
  /// </summary>
  public static ISettings GetBcpSuLinesSettings<T>(this RootNode<T> unit) where T : IDisposable =>
    ((IxrarenUnit)unit).Settings.Get<ISettings>("bcp_rnet_settings");

  public static byte GetBcpSuLine1Mode<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpSuLinesSettings().Get("bcp_rnet_line1_mode", default(byte));

  public static byte GetBcpSuLine1Baud<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpSuLinesSettings().Get("bcp_rnet_line1_baud_rate", default(byte));

  public static byte GetBcpSuLine2Mode<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpSuLinesSettings().Get("bcp_rnet_line2_mode", default(byte));

  public static byte GetBcpSuLine2Baud<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpSuLinesSettings().Get("bcp_rnet_line2_baud_rate", default(byte));

  #endregion

  #region ETHERNET

  public static ISettings GetBcpEthernetSettings<T>(this RootNode<T> unit) where T : IDisposable =>
    ((IxrarenUnit)unit).Settings.Get<ISettings>("bcp_ethernet_settings");

  public static bool GetBcpEthernetWebConsoleDisable<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpEthernetSettings().Get("bcp_ethernet_web_console_disable", false);

  /// <summary>
  /// Here the fallback is the int literal 1, so the key is read as int and then compared with 1. A
  /// missing key gives 1, which returns true. A stored 1 gives true, and a stored 0 or 2 gives
  /// false. The default therefore differs from the false that other flags default to.
  /// </summary>
  public static bool GetBcpEthernetPcProtocol<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpEthernetSettings().Get("bcp_ethernet_pc_protocol", 1) == 1;

  public static bool GetBcpEthernetErrorReg<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpEthernetSettings().Get("bcp_ethernet_error_reg", false);

  public static string GetBcpEthernetIp<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpEthernetSettings().Get("bcp_ethernet_ip_address", "0.0.0.0");

  public static string GetBcpEthernetSubnet<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpEthernetSettings().Get("bcp_ethernet_subnet_mask", "0.0.0.0");

  public static string GetBcpEthernetGate<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpEthernetSettings().Get("bcp_ethernet_gate", "0.0.0.0");

  public static string GetBcpEthernetPcIp<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpEthernetSettings().Get("bcp_ethernet_pc_ip_address", "0.0.0.0");

  /// <summary>
  /// The three port getters read ushort values with fallback 0. A missing port key gives port 0,
  /// not an error.
  /// </summary>
  public static ushort GetBcpEthernetPcPort<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpEthernetSettings().Get("bcp_ethernet_pc_port", default(ushort));

  public static ushort GetBcpEthernetBcpPort<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpEthernetSettings().Get("bcp_ethernet_bcp_port", default(ushort));

  public static ushort GetBcpEthernetOutPort<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpEthernetSettings().Get("bcp_ethernet_out_port", default(ushort));

  #endregion

  #region USER_ID

  /// <summary>
  /// The user ID record keys below all carry the bcp_user_id_record_ prefix in addition to the
  /// group name.
  /// </summary>
  public static ISettings GetBcpUserSettings<T>(this RootNode<T> unit) where T : IDisposable =>
    ((IxrarenUnit)unit).Settings.Get<ISettings>("bcp_user_id_record_settings");

  public static bool GetBcpUserAutoRecordActive<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpUserSettings().Get("bcp_user_id_record_auto_record_active", false);

  public static bool GetBcpUserPcSend<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpUserSettings().Get("bcp_user_id_record_pc_send", false);

  public static byte GetBcpUserHidType<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpUserSettings().Get("bcp_user_id_record_hid_type", default(byte));

  /// <summary>
  /// This reads a ushort, unlike the byte-sized fields around it. The return type follows the
  /// default(ushort) fallback.
  /// </summary>
  public static ushort GetBcpUserHidSerialNumber<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpUserSettings().Get("bcp_user_id_record_hid_serial_number", default(ushort));

  public static byte GetBcpUserElementHw<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpUserSettings().Get("bcp_user_id_record_element_hw", default(byte));

  #endregion

  #region EXTRA

  public static ISettings GetBcpExtraSettings<T>(this RootNode<T> unit) where T : IDisposable =>
    ((IxrarenUnit)unit).Settings.Get<ISettings>("bcp_extra_settings");

  /// <summary>
  /// The value is read as a byte with fallback 0, then compared with 1. A missing key gives 0 and
  /// returns false. A stored 1 returns true, and a stored 2 returns false, so only the exact value
  /// 1 counts as on.
  /// </summary>
  public static bool GetBcpExtraGsmTerminalDcsUnicode<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpExtraSettings().Get("bcp_extra_gsm_terminal_dcs_unicode", default(byte)) == 1;

  /// <summary>
  /// Unlike the Unicode flag above, this one is read directly as bool with fallback false.
  /// </summary>
  public static bool GetBcpExtraZoneArmStateOnReaderIndicatorDisable<T>(this RootNode<T> unit) where T : IDisposable 
    => unit.GetBcpExtraSettings().Get("bcp_extra_zone_arm_state_on_reader_indicator_disable", false);
  /// <summary>
  /// These line keys live in the extra group and are distinct from the bcp_rnet_line keys read by
  /// the SuLine getters. Changing one pair does not change the other.
  /// </summary>
  public static byte GetBcpExtraLine1Mode<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpExtraSettings().Get("bcp_extra_line1_mode", default(byte));

  public static byte GetBcpExtraLine1BaudRate<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpExtraSettings().Get("bcp_extra_line1_baud_rate", default(byte));

  public static byte GetBcpExtraLine2Mode<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpExtraSettings().Get("bcp_extra_line2_mode", default(byte));

  public static byte GetBcpExtraLine2BaudRate<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpExtraSettings().Get("bcp_extra_line2_baud_rate", default(byte));

  /// <summary>
  /// This and the following getters each read one byte with fallback 0.
  /// </summary>
  public static byte GetBcpExtraGsmTerminalPrefix<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpExtraSettings().Get("bcp_extra_gsm_terminal_prefix", default(byte));

  public static byte GetBcpExtraMajorityLogicWorkTime<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpExtraSettings().Get("bcp_extra_majority_logic_work_time", default(byte));

  public static byte GetBcpExtraSuTa<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpExtraSettings().Get("bcp_extra_su_ta", default(byte));

  public static byte GetBcpExtraSuVs<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpExtraSettings().Get("bcp_extra_su_vs", default(byte));

  #endregion

  #region FORCING_PIN

  public static ISettings GetBcpForcingPinCodeSettings<T>(this RootNode<T> unit) where T : IDisposable =>
    ((IxrarenUnit)unit).Settings.Get<ISettings>("bcp_forcing_pin_code_settings");

  /// <summary>
  /// The PIN is read as uint from its own single-key group. A missing key gives 0.
  /// </summary>
  public static uint GetBcpForcingPinCode<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpForcingPinCodeSettings().Get("bcp_forcing_pin_code_pin_code", default(uint));

  #endregion

  #region COMMON SETTINGS

  public static ISettings GetBcpCommonSettings<T>(this RootNode<T> unit) where T : IDisposable =>
    ((IxrarenUnit)unit).Settings.Get<ISettings>("bcp_common_settings");

  /// <summary>
  /// Keys in this group have no bcp_ prefix. New getters here must use the bare key strings exactly
  /// as stored.
  /// </summary>
  public static bool GetBcpCommonKbdBeepDisable<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpCommonSettings().Get("kbd_beep_disable", false);

  public static bool GetBcpCommonLcdForcedInit<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpCommonSettings().Get("lcd_forced_init", false);

  public static bool GetBcpCommonDisableCheckBatt<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpCommonSettings().Get("disable_check_batt", false);

  /// <summary>
  /// The language and the two modes that follow are bytes with fallback 0. The three preceding
  /// flags fall back to false.
  /// </summary>
  public static byte GetBcpCommonLanguage<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpCommonSettings().Get("language", default(byte));

  public static byte GetBcpCommonBacklightingMode<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpCommonSettings().Get("backlighting_mode", default(byte));

  public static byte GetBcpCommonFastRsProgramRun<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpCommonSettings().Get("fast_rs_program_run", default(byte));

  #endregion

  #region NETWORK SETTINGS

  /// <summary>
  /// The group name here is bcp_net2bcp_settings, while the keys inside it have no prefix.
  /// </summary>
  public static ISettings GetBcpNetworkSettings<T>(this RootNode<T> unit) where T : IDisposable =>
    ((IxrarenUnit)unit).Settings.Get<ISettings>("bcp_net2bcp_settings");

  /// <summary>
  /// All five intervals in this group are read as ushort, so each stored value must fit in 0 to
  /// 65535. A missing key gives 0.
  /// </summary>
  public static ushort GetBcpNetworkIntervalForSendPacket<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpNetworkSettings().Get("interval_for_send_packet", default(ushort));

  public static ushort GetBcpNetworkIntervalForAckWaiting<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpNetworkSettings().Get("interval_for_ack_waiting", default(ushort));

  public static ushort GetBcpNetworkIntervalForLossConnect<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpNetworkSettings().Get("interval_for_loss_connect", default(ushort));

  public static ushort GetBcpNetworkIntervalForConnectNotEstablish<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpNetworkSettings().Get("interval_for_connect_not_establish", default(ushort));

  /// <summary>
  /// Like the other four intervals, this one is fetched through its own fresh group lookup.
  /// </summary>
  public static ushort GetBcpNetworkIntervalForCheckConnect<T>(this RootNode<T> unit) where T : IDisposable =>
    unit.GetBcpNetworkSettings().Get("interval_for_check_connect", default(ushort));

  #endregion
}
