/*
 * Declares asynchronous access-level operations against one IUnit at a time: create, update and
 * delete take a Level, delete-all takes only the device, and each returns a ValueTask of
 * SubmitChangesResponse and accepts a cancellation token.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.elsys.module.consumer.pipeline.requests;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.elsys.module.api.interfaces;

interface IImmediateAccessLevelApi
{
    ValueTask<SubmitChangesResponse> CreateAccessLevel(
        IUnit device,
        Level level,
        CancellationToken token);
    
    ValueTask<SubmitChangesResponse> UpdateAccessLevel(
        IUnit device,
        Level level,
        CancellationToken token);
    
    ValueTask<SubmitChangesResponse> DeleteAccessLevel(
        IUnit device,
        Level level,
        CancellationToken token);
    
    ValueTask<SubmitChangesResponse> DeleteAllAccessLevels(
        IUnit device,
        CancellationToken token);
}
