/*
 * Exposes an integer VanderbiltId for any item implementing it.
 */
namespace dralaria.driver.vanderbilt.module.impl.items;

public interface IVanderbiltUnit
{
    int VanderbiltId { get; }
}
