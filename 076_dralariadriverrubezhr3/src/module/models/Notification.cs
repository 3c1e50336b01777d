/*
 * An internal value type with no members, so it carries no data.
 */
namespace dralaria.driver.rubezh_r3.module.models;

internal record struct Notification();
