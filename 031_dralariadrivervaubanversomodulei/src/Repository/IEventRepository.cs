/*
 * Contract that stores the last event time for each device index, read with GetLastEventTime and
 * written with UpdateLastEventTime.
 */
namespace dralaria.driver.vauban_verso.module.impl.Repository;

internal interface IEventRepository
{
    DateTime GetLastEventTime(string deviceIndex);
    void UpdateLastEventTime(DateTime lastEventDate, string deviceIndex);
}
