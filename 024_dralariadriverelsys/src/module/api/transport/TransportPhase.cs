/*
 * Fluent builders that collect change items for the controller and package them into one
 * ChangesBody.Change. ChangePersDbBuilder makes ChangePersDB changes whose update and delete items
 * each carry the builder's device list. InitPersDbBuilder makes InitPersDB changes from
 * bulk-delete and add items that carry no per-item devices. Items keep the order in which the
 * methods were called. Build copies the collected items and clears the builder, so the same
 * builder can go on to produce further changes under new change ids.
 */
using dralaria.lib.driver.abstraction;
using dralaria.driver.elsys.module.api.api_models;
using dralaria.driver.elsys.module.api.models;

namespace dralaria.driver.elsys.module.api.transport;

/// <summary>
/// Класс, определяющий билдер changes, включающих команды записи данных в базу контроллера. 
/// </summary>
internal class ChangePersDbBuilder
{
    /// <summary>
    /// Held as passed to Create, not copied, so every item and every built change gets this same
    /// list instance.
    /// </summary>
    private List<int> _devices;
    private List<ChangeItem> _items = [];

    private ChangePersDbBuilder(List<int> devices)
    {
        _devices = devices;
    }

    public static ChangePersDbBuilder Create(List<int> devices)
    {
        return new ChangePersDbBuilder(devices);
    }

    #region Access levels

    public ChangePersDbBuilder UpdAl(ApiAddLevel model)
    {
        var changeItem = new AccessLevelUpdateItem(model, _devices);
        _items.Add(changeItem);
        return this;
    }

    public ChangePersDbBuilder DelAl(ApiDelLevel model)
    {
        // Deleting a level needs only its Id, not the whole model.
        var changeItem = new AccessLevelDelItem(model.Id, _devices);
        _items.Add(changeItem);
        return this;
    }

    #endregion

    #region Cards

    public ChangePersDbBuilder UpdCard(ApiAddCard model)
    {
        var changeItem = new CardUpdateItem(model, _devices);
        _items.Add(changeItem);
        return this;
    }

    public ChangePersDbBuilder DelCard(ApiDelCard model)
    {
        // Cards are deleted by Code rather than by a numeric id.
        var changeItem = new CardDelItem(model.Code, _devices);
        _items.Add(changeItem);
        return this;
    }

    #endregion

    #region Timezones

    public ChangePersDbBuilder UpdTb(ApiAddTimeZone model)
    {
        var changeItem = new TimeBlockUpdate(model, _devices);
        _items.Add(changeItem);
        return this;
    }

    public ChangePersDbBuilder DelTb(ApiDelTimeZone model)
    {
        var changeItem = new TimeBlockDelItem(model.Id, _devices);
        _items.Add(changeItem);
        return this;
    }

    #endregion

    public ChangesBody.Change Build(int changeId)
    {
        // Snapshot, then clear: the change gets its own copy of the items, and the next Build
        // starts empty. Calling Build twice in a row yields a second change with no items.
        var itemsToAdd = _items.ToList();
        _items.Clear();

        var change = new ChangesBody.Change(changeId, ChangeTypes.ChangePersDB, _devices, itemsToAdd);
        return change;
    }
}

/// <summary>
/// Класс, определяющий билдер changes, включающих команды инициализации данных в базе контроллера. 
/// </summary>
internal class InitPersDbBuilder
{
    private List<int> _devices;
    private List<ChangeItem> _items = [];

    private InitPersDbBuilder(List<int> devices)
    {
        _devices = devices;
    }

    public static InitPersDbBuilder Create(List<int> devices)
    {
        return new(devices);
    }

    /// <summary>
    /// Bulk-delete items carry only an action, with no model and no device list.
    /// </summary>
    public InitPersDbBuilder DeleteAllCards()
    {
        var changeItem = new ChangeItem(ChangeActions.DelAllCards);
        _items.Add(changeItem);
        return this;
    }

    public InitPersDbBuilder DeleteAllAl()
    {
        var changeItem = new ChangeItem(ChangeActions.DelAllAL);
        _items.Add(changeItem);
        return this;
    }

    public InitPersDbBuilder DeleteAllTb()
    {
        var changeItem = new ChangeItem(ChangeActions.DelAllTB);
        _items.Add(changeItem);
        return this;
    }

    public InitPersDbBuilder DeleteAllHolidays()
    {
        var changeItem = new ChangeItem(ChangeActions.DelAllHolidays);
        _items.Add(changeItem);
        return this;
    }

    public InitPersDbBuilder AddCard(ApiAddCard card)
    {
        var changeItem = new CardAddItem(card);
        _items.Add(changeItem);
        return this;
    }

    public InitPersDbBuilder AddAl(ApiAddLevel addLevel)
    {
        var changeItem = new AccessLevelAddItem(addLevel);
        _items.Add(changeItem);
        return this;
    }

    public InitPersDbBuilder AddTb(ApiAddTimeZone timezone)
    {
        // A timezone flagged IsAlways is sent as a special item built from its Id alone. Any other
        // timezone gets a full AddTB item carrying the whole timezone.
        var changeItem = timezone.IsAlways
            ? TimeBlockChangeItem.CreateAlways(timezone.Id)
            : new TimeBlockChangeItem(ChangeActions.AddTB, timezone);
        _items.Add(changeItem);

        return this;
    }

    public ChangesBody.Change Build(int changeId)
    {
        var itemsToAdd = _items.ToList();
        _items.Clear();

        var change = new ChangesBody.Change(changeId, ChangeTypes.InitPersDB, _devices, itemsToAdd);
        return change;
    }
}
