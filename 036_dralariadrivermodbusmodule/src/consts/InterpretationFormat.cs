/*
 * Format variants for the two layouts: two for Int2, four for Int4.
 */
namespace dralaria.driver.modbus.module.consts
{
    public enum InterpretationFormat
    {
        Int2Format0,
        Int2Format1,
        Int4Format0,
        Int4Format1,
        Int4Format2,
        Int4Format3
    }
}
