/*
 * Reaction names; ENABLE and DISABLE hold REGISTER_-prefixed strings, while READ and WRITE hold
 * their own names.
 */
namespace dralaria.driver.modbus.module.consts
{
    public static class Reacts
    {
        public const string ENABLE = "REGISTER_ENABLE";
        public const string DISABLE = "REGISTER_DISABLE";
        public const string READ = nameof(READ);
        public const string WRITE = nameof(WRITE);
    }
}
