/*
 * Access point with a MAC address that lists its readers and can check for a reader by uid.
 */
namespace dralaria.driver.solderel.module.interfaces;

public interface IAccessPoint : IBaseUnit
{
    string Mac { get; }
    IEnumerable<IReader> GetReaders();
    bool HasReader(string uid);
}
