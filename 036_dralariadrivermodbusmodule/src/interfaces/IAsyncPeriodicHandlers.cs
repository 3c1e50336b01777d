/*
 * Keyed handler registration; PeriodicHandlers returns true from RemoveHandler only when the key
 * existed.
 */
namespace dralaria.driver.modbus.module.interfaces;

public interface IAsyncPeriodicHandlers<TKey, THandler>
{
    void AddHandler(TKey key, THandler handler);
    bool RemoveHandler(TKey key);
}
