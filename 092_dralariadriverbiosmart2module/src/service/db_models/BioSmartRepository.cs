/*
 * Stores which people and schedules are registered on each terminal, keyed by the terminal serial,
 * using Entity Framework Core. Each method opens its own context from the injected factory, loads
 * the terminal with the navigation collection it needs, changes the tracked graph and saves it in
 * one SaveChangesAsync call. The add methods create a terminal that is not yet stored, while the
 * remove and lookup methods return false or zero for it. Person and schedule Ids are set in code,
 * either computed here or taken from the caller, and the lookups turn a terminal's person Id or
 * card number back into the person Uid.
 */
using dralaria.boilerplate.data.model;
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.biosmart2.module.service.db_models;

public class BioSmartRepository : IBioSmartRepository
{
    #region Constructor

    /// <summary>
    /// Only the factory is kept, never a context, so no state is shared between calls.
    /// </summary>
    public BioSmartRepository(IDbContextFactory<BioSmartContext> contextFactory)
    {
        _contextFactory = contextFactory;
    }

    #endregion

    #region IBioSmartRepository implementation

    public async ValueTask<int> RemoveAllPersonsFromDevice(uint deviceSerial)
    {
        int deletedCount = 0;

        var context = getContext();

        // Находим устройство с его людьми
        var deviceEntity = await context.Devices
            .Include(d => d.Persons)
            .ThenInclude(p => p.Devices)
            .FirstOrDefaultAsync( c => c.Serial == deviceSerial);

        if (deviceEntity != null)
        {
            // The list is copied first because the next step clears the collection it is read
            // from.
            var persons = deviceEntity.Persons.ToList();
            // The count is taken before any deletion, so the return value counts every person
            // linked to the terminal, whether or not that person's row is deleted later. It is 0
            // when the serial is unknown.
            deletedCount = persons.Count;
            // Удаление связей между устройством и каждым человеком
            deviceEntity.Persons.Clear();

            // Удаление людей, которые больше не привязаны к другим устройствам
            foreach (var person in persons)
            {
                if (person.Devices.Count <= 1)
                {
                    context.Persons.Remove(person);
                }
            }

            // Сохранение изменений в базе данных
            await context.SaveChangesAsync();
        }
        return deletedCount;
    }

    /// <summary>
    /// Skips the add and returns (false, 0) when a person with the same Uid is already linked to
    /// this terminal. The Uid is checked per terminal only, so the same Uid on another terminal
    /// gets a new row. The new Id is the highest Id in the whole Persons table plus one: a maximum
    /// of 41 gives 42, and an empty table gives 0 + 1 = 1.
    /// </summary>
    public async ValueTask<(bool, uint)> AddPersonToDevice(Person person, uint deviceSerial)
    {
        var context = getContext();

        var deviceEntity = await context.Devices.Include( d => d.Persons)
                    .FirstOrDefaultAsync(d => d.Serial == deviceSerial);

        if (deviceEntity == null)
        {
            // Если устройство не найдено, создаём новое
            deviceEntity = new BioSmartDeviceEntity
            {
                Serial = deviceSerial
            };
        }

        if (!deviceEntity.Persons.Any(p => p.Uid == person.Uid))
        {
            var personEntity = new BioSmartPersonEntity
            {
                Id = (await context.Persons.MaxAsync(p => (uint?)p.Id) ?? 0) + 1,
                Uid = person.Uid,
                Info = new BioSmartPersonInfoEntity
                {
                    Name = person.Bio.Name,
                    Surname = person.Bio.Surname,
                    Midname = person.Bio.Patronymic,
                }
            };
            deviceEntity.Persons.Add(personEntity);

            // A terminal created above is not yet tracked, so it is added here. A terminal loaded
            // by the query is already in Local and is not added again.
            if (deviceEntity.Serial == deviceSerial && !context.Devices.Local.Contains(deviceEntity))
                await context.Devices.AddAsync(deviceEntity);

            await context.SaveChangesAsync();
            // Reads back the Id that was set when the entity was built.
            var personId = deviceEntity.Persons.First(p => p.Uid == person.Uid).Id;
            return (true,personId);
        }
        return (false,0);
    }

    /// <summary>
    /// Deletes the person record itself, not only this terminal's link, and returns its Id. The
    /// entity object stays in memory after SaveChangesAsync, so its Id can still be read.
    /// </summary>
    public async ValueTask<(bool, uint)> RemovePersonFromDevice(Person person, uint deviceSerial)
    {
        var context = getContext();

        var deviceEntity = await context.Devices
            .Include(d => d.Persons)
            .FirstOrDefaultAsync(c => c.Serial == deviceSerial);

        if (deviceEntity != null)
        {
            var personEntity = deviceEntity.Persons.FirstOrDefault(p => p.Uid == person.Uid);
            if (personEntity != null)
            {
                context.Persons.Remove(personEntity);
                await context.SaveChangesAsync();
                return (true, personEntity.Id);
            }
        }
        return (false,0);
    }

    /// <summary>
    /// Looks the person up by Id across all terminals. If a person with that Id exists, its stored
    /// card, Uid and names are kept and newPerson and cardNumber are ignored. Returns (true,
    /// personId) when a link is created and (false, personId) when one already existed; changes are
    /// saved in both cases.
    /// </summary>
    public async ValueTask<(bool, uint)> AddPersonToDevice(Person newPerson, uint deviceSerial, uint personId, uint cardNumber)
    {
        var context = getContext();
        var deviceEntity = await context.Devices.Include(d => d.Persons)
            .FirstOrDefaultAsync(d => d.Serial == deviceSerial);

        if (deviceEntity == null)
        {
            deviceEntity = new BioSmartDeviceEntity { Serial = deviceSerial };
            context.Devices.Add(deviceEntity);
        }


        var personEntity = await context.Persons.Include(p => p.Info)
            .Include(p => p.Devices)
            .FirstOrDefaultAsync(p => p.Id == personId);

        if (personEntity == null)
        {
            personEntity = new BioSmartPersonEntity
            {
                Id = personId
                , Card = cardNumber
                , Uid = newPerson.Uid
                , Info = new BioSmartPersonInfoEntity
                {
                    Name = newPerson.Bio.Name
                    ,
                    Surname = newPerson.Bio.Surname
                    ,
                    Midname = newPerson.Bio.Patronymic
                }
            };
            context.Persons.Add(personEntity);
        }

        bool isNewPerson = false;
        if (!deviceEntity.Persons.Any(p => p.Id == personEntity.Id))
        {
            isNewPerson = true;
            deviceEntity.Persons.Add(personEntity);
        }
        else
        {
            isNewPerson = false;
        }

        await context.SaveChangesAsync();
        return (isNewPerson, personId);
    }

    /// <summary>
    /// Looks up a schedule by terminal serial alone, so an existing schedule for this terminal is
    /// reused whatever its Uid or Name. A new schedule is built only when the terminal has none.
    /// </summary>
    public async ValueTask<(bool, uint)> AddTimezoneToDevice(Timezone timezone, uint deviceSerial)
    {
        var context = getContext();

        var deviceEntity = await context.Devices.Include(d => d.Timezones)
            .FirstOrDefaultAsync(d => d.Serial == deviceSerial);

        if (deviceEntity == null)
        {
            deviceEntity = new BioSmartDeviceEntity { Serial = deviceSerial };
            context.Devices.Add(deviceEntity);
        }


        var timezoneEntity = await context.TimeZones
            .Include(tz => tz.Devices)
            .FirstOrDefaultAsync(tz => tz.DeviceSerial == deviceSerial);

        // The candidate Id is the total schedule count across all terminals plus one, e.g. 5
        // stored gives 6. The Id of the schedule actually used is returned.
        var timezoneId = (uint)await context.TimeZones.CountAsync() + 1;

        if (timezoneEntity == null)
        {
            timezoneEntity = new BioSmartTimezoneEntity
            {
                Id = timezoneId
                , Uid = timezone.Uid
                , DeviceSerial = deviceSerial
                , Name = timezone.Name
            };
            context.TimeZones.Add(timezoneEntity);
        }

        bool isNewTimezone = false;
        // A schedule that was found by serial but is not yet in this terminal's Timezones
        // collection is linked now and reported as new.
        if (!deviceEntity.Timezones.Any(tz => tz.Id == timezoneEntity.Id))
        {
            isNewTimezone = true;
            deviceEntity.Timezones.Add(timezoneEntity);
        }
        else
        {
            isNewTimezone = false;
        }

        await context.SaveChangesAsync();

        return (isNewTimezone, timezoneEntity.Id);
    }

    /// <summary>
    /// Matches the Id only among persons linked to this terminal. An unknown terminal or an unknown
    /// Id gives (false, empty).
    /// </summary>
    public async ValueTask<(bool, string)> GetPersonUidByPersonId(uint deviceSerial, uint personId)
    {
        var context = getContext();
        var deviceEntity = await context.Devices
            .Include(d => d.Persons)
            .FirstOrDefaultAsync(d => d.Serial == deviceSerial);

        if (deviceEntity == null)
        {
            return (false, string.Empty);
        }

        var personEntity = deviceEntity.Persons.FirstOrDefault(p => p.Id == personId);
        if (personEntity == null)
        {
            return (false, string.Empty);
        }

        return (true, personEntity.Uid);
    }

    /// <summary>
    /// Takes the first person on this terminal whose card number matches. Persons on other
    /// terminals are never considered.
    /// </summary>
    public async ValueTask<(bool, string)> GetPersonUidByCardNumber(uint deviceSerial, uint cardNumber)
    {
        var context = getContext();
        // Находим устройство с его людьми
        var deviceEntity = await context.Devices
            .Include(d => d.Persons)
            .FirstOrDefaultAsync(d => d.Serial == deviceSerial);

        if (deviceEntity == null)
        {
            return (false,string.Empty);
        }

        var personEntity = deviceEntity.Persons.FirstOrDefault(p => p.Card == cardNumber);
        if (personEntity == null)
        {
            return (false, string.Empty);
        }

        return (true, personEntity.Uid);
    }

    #endregion

    #region Private definitions

    /// <summary>
    /// Every call gets a fresh context, so tracked entities never carry over from one repository
    /// call to the next.
    /// </summary>
    private BioSmartContext getContext()
    {
        return _contextFactory.CreateDbContext();
    }

    #endregion

    #region Private fields

    /// <summary>
    /// Set once by the constructor and used only by getContext.
    /// </summary>
    private IDbContextFactory<BioSmartContext> _contextFactory;

    #endregion
}
