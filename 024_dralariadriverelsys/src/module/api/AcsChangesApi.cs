/*
 * Turns access-control requests for time blocks, cards, access levels and holidays into change
 * items addressed to a list of device ids. Each method only constructs and returns an item, and
 * the class keeps no state between calls. Add, update and single-delete requests get typed item
 * subclasses, while delete-all requests get a plain ChangeItem holding just an action and the
 * devices.
 */
using dralaria.driver.elsys.module.api.interfaces;
using dralaria.driver.elsys.module.api.models;

namespace dralaria.driver.elsys.module.api;

internal class AcsChangesApi : IAcsApi
{
    public ChangeItem CreateTimeBlock(List<int> devices, ApiAddTimeZone timezone)
    {
        // A zone that is not marked always goes into an add item with the whole zone; an always
        // zone is built from its id alone.
        if (!timezone.IsAlways)
            return new TimeBlockChangeItem(ChangeActions.AddTB, timezone, devices);

        return TimeBlockChangeItem.CreateAlways(timezone.Id, devices);
    }

    public ChangeItem UpdateTimeBlock(List<int> devices, ApiAddTimeZone timezone)
    {
        // The IsAlways check is not made here, so an always zone is passed whole to
        // TimeBlockUpdate.
        return new TimeBlockUpdate(timezone, devices);
    }

    public ChangeItem DeleteTimeBlock(List<int> devices, ApiDelTimeZone timezone)
    {
        return new TimeBlockDelItem(timezone.Id, devices);
    }

    public ChangeItem DeleteAllTimeBlocks(List<int> devices)
        => new(ChangeActions.DelAllTB, devices);


    public ChangeItem CreateCard(List<int> devices, ApiAddCard card) => new CardAddItem(card, devices);

    public ChangeItem UpdateCard(List<int> devices, ApiAddCard card) => new CardUpdateItem(card, devices);

    /// <summary>
    /// Only the card code from the delete request is carried into the item.
    /// </summary>
    public ChangeItem DeleteCard(List<int> devices, ApiDelCard card) => new CardDelItem(card.Code, devices);

    public ChangeItem DeleteAllCards(List<int> devices) => new(ChangeActions.DelAllCards, devices);


    public ChangeItem CreateAccessLevel(List<int> devices, ApiAddLevel level) => new AccessLevelAddItem(level, devices);

    public ChangeItem UpdateAccessLevel(List<int> devices, ApiAddLevel level) =>
        new AccessLevelUpdateItem(level, devices);

    public ChangeItem DeleteAccessLevel(List<int> devices, ApiDelLevel level) => new AccessLevelDelItem(level.Id, devices);

    public ChangeItem DeleteAllAccessLevels(List<int> devices) => new(ChangeActions.DelAllAL, devices);

    public ChangeItem DeleteAllHolidays(List<int> devices) => new(ChangeActions.DelAllHolidays, devices);
}
