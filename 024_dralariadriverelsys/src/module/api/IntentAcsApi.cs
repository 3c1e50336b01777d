/*
 * Turns a device plus an optional Timezone, Person or Level into an IntentChange describing one
 * operation, without touching the device or any storage. Each single-entity method fills exactly
 * one field of a new ChangeEntry to match its action: timezones go with the TB actions, persons
 * with the card actions and levels with the AL actions. The delete-all methods pass
 * default(ChangeEntry) instead. The immediate APIs call these factories and then submit the
 * result, so changing an action or entry field here changes what they send.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.elsys.module.api.interfaces;
using dralaria.driver.elsys.module.api.models;
using dralaria.driver.elsys.module.consts;
using dralaria.driver.elsys.module.consumer;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.elsys.module.api;

internal class IntentAcsApi : IIntentAcsApi
{
    public IntentChange CreateTimeBlock(IUnit device, Timezone timezone, CancellationToken token)
    {
        // The device is stored on the change, and ImmediateApi.Execute later uses it as the device
        // of its channel batch.
        return new IntentChange(
            device,
            new ChangeEntry()
            {
                Timezone = timezone
            },
            ChangeActions.AddTB);
    }

    public IntentChange UpdateTimeBlock(IUnit device, Timezone timezone, CancellationToken token)
    {
        return new IntentChange(
            device,
            new ChangeEntry()
            {
                Timezone = timezone
            },
            ChangeActions.UpdTB);
    }

    public IntentChange DeleteTimeBlock(IUnit device, Timezone timezone, CancellationToken token)
    {
        return new IntentChange(
            device,
            new ChangeEntry()
            {
                Timezone = timezone
            },
            ChangeActions.DelTB);
    }

    public IntentChange DeleteAllTimeBlocks(IUnit device, CancellationToken token)
    {
        // A delete-all names no single entity, so the entry is default(ChangeEntry) and the action
        // alone selects the operation.
        return new IntentChange(
            device,
            default(ChangeEntry),
            ChangeActions.DelAllTB);
    }

    public IntentChange CreateCard(IUnit device, Person person, CancellationToken token)
    {
        return new IntentChange(
            device,
            new ChangeEntry()
            {
                Person = person
            },
            ChangeActions.AddCard);
    }

    public IntentChange UpdateCard(IUnit device, Person person, CancellationToken token)
    {
        return new IntentChange(
            device,
            new ChangeEntry()
            {
                Person = person
            },
            ChangeActions.UpdCard);
    }

    public IntentChange DeleteCard(IUnit device, Person person, CancellationToken token)
    {
        // Card changes store the Person, not a card object. Update and delete use the same shape
        // as create and differ only in the action.
        return new IntentChange(
            device,
            new ChangeEntry()
            {
                Person = person
            },
            ChangeActions.DelCard);
    }

    public IntentChange DeleteAllCards(IUnit device, CancellationToken token)
    {
        return new IntentChange(
            device,
            default(ChangeEntry),
            ChangeActions.DelAllCards);
    }

    public IntentChange CreateAccessLevel(IUnit device, Level level, CancellationToken token)
    {
        return new IntentChange(
            device,
            new ChangeEntry()
            {
                Level = level
            },
            ChangeActions.AddAL);
    }

    public IntentChange UpdateAccessLevel(IUnit device, Level level, CancellationToken token)
    {
        return new IntentChange(
            device,
            new ChangeEntry()
            {
                Level = level
            },
            ChangeActions.UpdAL);
    }

    public IntentChange DeleteAccessLevel(IUnit device, Level level, CancellationToken token)
    {
        return new IntentChange(
            device,
            new ChangeEntry()
            {
                Level = level
            },
            ChangeActions.DelAL);
    }

    public IntentChange DeleteAllAccessLevels(IUnit device, CancellationToken token)
    {
        return new IntentChange(
            device,
            default(ChangeEntry),
            ChangeActions.DelAllAL);
    }

    /// <summary>
    /// Holidays have only this delete-all factory here, with no Timezone, Person or Level attached.
    /// </summary>
    public IntentChange DeleteAllHolidays(IUnit device, CancellationToken token)
    {
        return new IntentChange(
            device,
            default(ChangeEntry),
            ChangeActions.DelAllHolidays);
    }
}
