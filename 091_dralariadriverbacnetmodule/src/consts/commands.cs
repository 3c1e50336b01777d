/*
 * Holds command names; the value of SET_VALUE matches its identifier.
 */
namespace dralaria.driver.bacnet.module.consts
{
    public class Commands
    {
        public const string SET_VALUE = "SET_VALUE";
    }
}
