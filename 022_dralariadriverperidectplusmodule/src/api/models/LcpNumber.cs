/*
 * Numbers start at 1, so default(LcpNumber), which is 0, matches neither member.
 */
namespace dralaria.driver.peridect_plus.module.api.models;

public enum LcpNumber
{
    First = 1,
    Second = 2
}
