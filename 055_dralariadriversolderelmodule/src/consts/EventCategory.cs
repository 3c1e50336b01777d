/*
 * Numeric event categories: card, controller and door, valued one to three.
 */
namespace dralaria.driver.solderel.module.consts;

public enum EventCategory
{
    Card = 1,
    Controller = 2,
    Door = 3
}
