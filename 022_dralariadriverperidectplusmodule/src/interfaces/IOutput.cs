/*
 * Output units; PeridectPlusDriver sends their actions to the dedicated IOutput handler.
 */
namespace dralaria.driver.peridect_plus.module.interfaces;

public interface IOutput: IBaseUnit
{
}
