/*
 * Keeps the mapping between local person uids and Beltano person ids in the person table. Each
 * method creates a fresh context from the factory, so no tracked entities carry over between
 * calls. Ids are stored and compared in the string form that BeltanoId.ToString produces.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.beltano.models;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.beltano.module.repository;

public class BeltanoPersonsRepository
{
    private readonly ILogger<BeltanoPersonsRepository> _logger;
    
    private readonly IDbContextFactory<BeltanoContext> _contextFactory;

    public BeltanoPersonsRepository(ILogger<BeltanoPersonsRepository> logger, 
        IDbContextFactory<BeltanoContext> contextFactory)
    {
        _logger = logger;
        _contextFactory = contextFactory;
    }

    /// <summary>
    /// Always inserts a new row. Because the Beltano id is the key, adding the same Beltano id
    /// twice fails on SaveChanges. The same person uid under a different Beltano id adds a second
    /// row.
    /// </summary>
    public async Task AddPerson(BeltanoId beltanoPersonId, Person person, CancellationToken token)
    {
        var context = await _contextFactory.CreateDbContextAsync();

        var personEntity = await context.Persons.FirstOrDefaultAsync(p => p.Uid == person.Uid);
     
        var beltanoPersonEntity = new BeltanoPersonEntity
        {
            Uid =person.Uid,
            StringBeltanoId = beltanoPersonId.ToString()
        };
        
        await context.Persons.AddAsync(beltanoPersonEntity, token);
        
        await context.SaveChangesAsync(token);
    }
    
    /// <summary>
    /// Removes the first row matching the person's Uid. When no row matches, nothing is saved. When
    /// several rows share the uid, only one is removed.
    /// </summary>
    public async Task DeletePerson(Person person, CancellationToken token)
    {
        var context = await _contextFactory.CreateDbContextAsync();

        var personEntity = await context.Persons.FirstOrDefaultAsync(p => p.Uid == person.Uid);

        if (personEntity is not null)
        {
            context.Persons.Remove(personEntity);
            await context.SaveChangesAsync(token);
        }
    }

    public async Task<string?> GetPersonUidByBeltanoPersonId(BeltanoId beltanoId, CancellationToken token)
    {
        var context = await _contextFactory.CreateDbContextAsync();

        var personEntity = await context.Persons.FirstOrDefaultAsync(p => p.StringBeltanoId == beltanoId.ToString());

        // Null when no row has that Beltano id.
        return personEntity?.Uid;
    }

    public async Task<BeltanoId?> GetBeltanoPersonIdByPersonUid(string personUid, CancellationToken token)
    {
        var context = await _contextFactory.CreateDbContextAsync();

        var beltanoPersonEntity = await context.Persons.FirstOrDefaultAsync(p => p.Uid == personUid);

        // Wraps the stored string back into a BeltanoId, or returns null when the uid has no
        // mapping.
        return beltanoPersonEntity is null ? null : new BeltanoId(beltanoPersonEntity.StringBeltanoId);
    }

    public async Task<BeltanoId[]> GetBeltanoPersonIdsOfPersons(CancellationToken token)
    {
        var context = await _contextFactory.CreateDbContextAsync();

        // Builds one BeltanoId per row. The query runs synchronously when ToArray enumerates it.
        var beltanoPersonEntity = context.Persons.Select(p => new BeltanoId(p.StringBeltanoId));

        return beltanoPersonEntity.ToArray();
    }

    public async Task DeleteAll(CancellationToken token)
    {
        var context = await _contextFactory.CreateDbContextAsync();
        
        // ExecuteDeleteAsync deletes the rows directly in the database without loading them. The
        // SaveChangesAsync that follows has no tracked changes to write.
        await context.Persons.ExecuteDeleteAsync(token);
        await context.SaveChangesAsync(token);
    }

    
}
