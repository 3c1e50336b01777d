/*
 * Two kinds, Connection and Mode, with implicit values 0 and 1.
 */
namespace dralaria.driver.peridect_plus.module.consts;

enum Multistate
{
    Connection,
    Mode,
}
