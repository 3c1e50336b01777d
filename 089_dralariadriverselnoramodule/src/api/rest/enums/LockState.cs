/*
 * Lock states, where Unknown is the zero default of a new value.
 */
namespace dralaria.driver.selnora.module.api.rest.enums;

public enum LockState
{
    Unknown,

    Locked,

    Unlocked
}//LockState
