/*
 * Event kinds, numbered 0 through 4 in declaration order.
 */
namespace dralaria.primitives.poco.interfaces.messages;

public enum EventType
{
    Off,
    Active,
    Periodical,
    Momentary,
    Technical
}
