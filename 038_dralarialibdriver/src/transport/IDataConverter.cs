/*
 * Converts between raw bytes and values of T in both directions.
 */
namespace dralaria.lib.driver.transport;

public interface IDataConverter<T>
{
    T Map(byte[] data);

    byte[] Map(T data);
}
