/*
 * Carries an operation's success flag, payload, and optional error text and code.
 */
namespace dralaria.driver.modbus.module.api.models;

public readonly record struct ApiResult<T>(bool Success,T Data,string Error="",int ErrorCode=0)
{

}
