/*
 * Two kinds with explicit values; default(EventType) is State, value 0.
 */
namespace dralaria.driver.oblerex.module.services.api.models;

public enum EventType
{
    State = 0,
    Event = 1,
}
