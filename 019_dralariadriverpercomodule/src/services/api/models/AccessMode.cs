/*
 * The four modes ChangeMode can set on a reader.
 */
namespace dralaria.driver.perco.module.services.api.models;

public enum AccessMode
{
    Open,
    Control,
    Close,
    Guard,
}
