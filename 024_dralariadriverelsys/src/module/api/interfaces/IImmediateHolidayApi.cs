/*
 * Declares a single asynchronous operation that removes all holidays from one IUnit, with no
 * per-holiday create, update or delete.
 */
using dralaria.driver.elsys.module.consumer.pipeline.requests;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.elsys.module.api.interfaces;

interface IImmediateHolidayApi
{
    public ValueTask<SubmitChangesResponse> DeleteAllHolidays(
        IUnit device,
        CancellationToken token);
}
