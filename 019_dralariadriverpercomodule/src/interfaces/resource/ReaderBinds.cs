/*
 * Pairs a reader's direction with its number as a value-type record.
 */
namespace dralaria.driver.perco.module.interfaces.resource
{
    public record struct ReaderBinds(int Direction, int Number);
}
