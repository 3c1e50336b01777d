/*
 * Declares asynchronous card operations for a single IUnit, keyed by Person rather than by a card
 * model: create, update and delete take the Person, delete-all only the device, each returning
 * ValueTask<SubmitChangesResponse> and taking a cancellation token.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.elsys.module.consumer.pipeline.requests;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.elsys.module.api.interfaces;

interface IImmediateCardApi
{
    ValueTask<SubmitChangesResponse> CreateCard(
        IUnit device,
        Person person, 
        CancellationToken token);
    
    ValueTask<SubmitChangesResponse> UpdateCard(
        IUnit device,
        Person person, 
        CancellationToken token);
    
    ValueTask<SubmitChangesResponse> DeleteCard(
        IUnit device,
        Person person, 
        CancellationToken token);
    
    ValueTask<SubmitChangesResponse> DeleteAllCards(
        IUnit device, 
        CancellationToken token);
}
