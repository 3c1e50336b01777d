/*
 * Returns a corrected copy of a given DateTime value.
 */
namespace dralaria.ixraren.driver.module.services;

public interface ITimeCorrectionService
{
    public DateTime CorrectTime(DateTime time);
}
