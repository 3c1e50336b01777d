/*
 * Pairs a ushort id with a byte device number.
 */
namespace dralaria.driver.st_perimetr.module.api.protocol;

internal struct NumberIdPUI
{
    internal ushort id;
    internal byte numberOfDevice;
}
