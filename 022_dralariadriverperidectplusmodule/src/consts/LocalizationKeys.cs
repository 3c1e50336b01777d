/*
 * Keys looked up in the IStringLocalizer; RestApi.ChangeConnection uses the two invalid-input keys
 * for its exception messages.
 */
namespace dralaria.driver.peridect_plus.module.consts;

static class LocalizationKeys
{
  public const string COMMAND_EXECUTED = "cmnd_executed";
  public const string COMMAND_FAILED = "cmnd_failed";
  public const string SYS_INFO = "sys_info";
  public const string ERROR = "error";
  public const string INVALID_RTU = "invalid_rtu";
  public const string INVALID_IP_ADDRESS = "invalid_ip_address";
}
