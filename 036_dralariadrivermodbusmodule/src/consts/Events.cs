/*
 * Event names; each string equals its constant's own name through nameof, so renaming a constant
 * changes its value.
 */
namespace dralaria.driver.modbus.module.consts
{
    public static class Events
    {
        public const string CONNECTED = nameof(CONNECTED);
        public const string DISCONNECTED = nameof(DISCONNECTED);
        public const string VALUE_CHANGED = nameof(VALUE_CHANGED);
        public const string READ = nameof(READ);
        public const string WRITE = nameof(WRITE);
    }
}
