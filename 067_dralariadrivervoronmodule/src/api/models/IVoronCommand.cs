/*
 * Common contract for request models that render themselves as a command string.
 */
namespace dralaria.driver.voron.module.api.models
{
	interface IVoronCommand
	{
		string GetCommand();
	}
}
