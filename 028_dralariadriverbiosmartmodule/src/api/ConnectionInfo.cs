/*
 * Holds the hub address, base URL and login credentials.
 */
namespace dralaria.driver.biosmart.module.api;

public record struct ConnectionInfo
{
	public string Host;
	public int    Port;
	public string BaseUrl;
	public string Login;
	public string Password;
}
