/*
 * Declares asynchronous time-block operations for one IUnit, where a time block is described by a
 * Timezone model: create, update and delete take the Timezone, delete-all only the device, each
 * returning ValueTask<SubmitChangesResponse> and taking a cancellation token.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.elsys.module.consumer.pipeline.requests;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.elsys.module.api.interfaces;

interface IImmediateTimeblockApi
{
    ValueTask<SubmitChangesResponse> CreateTimeBlock(
        IUnit device,
        Timezone timezone,
        CancellationToken token);
        
    ValueTask<SubmitChangesResponse> UpdateTimeBlock(
        IUnit device,
        Timezone timezone,
        CancellationToken token);
    
    
    ValueTask<SubmitChangesResponse> DeleteTimeBlock(
        IUnit device,
        Timezone timezone,
        CancellationToken token);
    
    ValueTask<SubmitChangesResponse> DeleteAllTimeBlocks(
        IUnit device,
        CancellationToken token);
}
