/*
 * Positional record wrapping one integer subscription id, compared by value.
 */
namespace dralaria.driver.hikvision.module.models;

public record EventSubscription(int Id);
