/*
 * Declares the ACS contract: each operation takes a list of device ids plus an API model and
 * synchronously returns a ChangeItem, with no cancellation token. Time blocks, cards and access
 * levels get create, update, delete and delete-all, while holidays get only delete-all.
 */
using dralaria.driver.elsys.module.api.models;

namespace dralaria.driver.elsys.module.api.interfaces;

interface IAcsApi
{
    ChangeItem CreateTimeBlock(
        List<int> deviceIds,
        ApiAddTimeZone timezone);
        
    /// <summary>
    /// Update takes the same ApiAddTimeZone model as create; only the delete operations use the
    /// separate Del models.
    /// </summary>
    ChangeItem UpdateTimeBlock(
        List<int> deviceIds,
        ApiAddTimeZone timezone);
    
    
    ChangeItem DeleteTimeBlock(
        List<int> deviceIds,
        ApiDelTimeZone timezone);
    
    ChangeItem DeleteAllTimeBlocks(
        List<int> deviceIds);
    
    ChangeItem CreateCard(
        List<int> deviceIds,
        ApiAddCard card);
    
    ChangeItem UpdateCard(
        List<int> deviceIds,
        ApiAddCard card);
    
    ChangeItem DeleteCard(
        List<int> deviceIds,
        ApiDelCard card);
    
    ChangeItem DeleteAllCards(
        List<int> deviceIds);
    
    ChangeItem CreateAccessLevel(
        List<int> deviceIds,
        ApiAddLevel level);
    
    ChangeItem UpdateAccessLevel(
        List<int> deviceIds,
        ApiAddLevel level);
    
    ChangeItem DeleteAccessLevel(
        List<int> deviceIds,
        ApiDelLevel level);
    
    ChangeItem DeleteAllAccessLevels(
        List<int> devices);
    
    ChangeItem DeleteAllHolidays(
        List<int> devices);
}
