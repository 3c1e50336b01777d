/*
 * Gathers every per-device operation of the four Immediate interfaces into one contract with the
 * same parameters, but each method returns an IntentChange directly instead of a
 * ValueTask<SubmitChangesResponse>. As in those contracts, time blocks use Timezone, cards use
 * Person and access levels use Level, while holidays have only delete-all.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.elsys.module.consumer;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.elsys.module.api.interfaces;

interface IIntentAcsApi
{
    /// <summary>
    /// Each method still takes a CancellationToken even though it returns synchronously, matching
    /// the parameter lists of the Immediate interfaces.
    /// </summary>
    IntentChange CreateTimeBlock(
        IUnit device,
        Timezone timezone,
        CancellationToken token);
        
    IntentChange UpdateTimeBlock(
        IUnit device,
        Timezone timezone,
        CancellationToken token);
    
    
    IntentChange DeleteTimeBlock(
        IUnit device,
        Timezone timezone,
        CancellationToken token);
    
    IntentChange DeleteAllTimeBlocks(
        IUnit device,
        CancellationToken token);
    
    
    IntentChange CreateCard(
        IUnit device,
        Person person, 
        CancellationToken token);
    
    IntentChange UpdateCard(
        IUnit device,
        Person person, 
        CancellationToken token);
    
    IntentChange DeleteCard(
        IUnit device,
        Person person, 
        CancellationToken token);
    
    IntentChange DeleteAllCards(
        IUnit device, 
        CancellationToken token);
    
    
    IntentChange CreateAccessLevel(
        IUnit device,
        Level level,
        CancellationToken token);
    
    IntentChange UpdateAccessLevel(
        IUnit device,
        Level level,
        CancellationToken token);
    
    IntentChange DeleteAccessLevel(
        IUnit device,
        Level level,
        CancellationToken token);
    
    IntentChange DeleteAllAccessLevels(
        IUnit device,
        CancellationToken token);
    
    IntentChange DeleteAllHolidays(
        IUnit device,
        CancellationToken token);
}
