using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.biosmart.module.service;

/// <include file='service.xml' path='Service/Class[@class="BiosmartContext"]/*' />
public class BiosmartContext : DbContext
{
    //#################### bioasmart tables ####################

    /// <include file='service.xml' path='Service/Property[@name="BiosmartPerson"]/*' />
    public DbSet<BiosmartPerson> BiosmartPerson { get; }

    /// <summary>
    /// Every new instance runs the schema steps below, so the first context created against a
    /// missing database creates it.
    /// </summary>
    public BiosmartContext(DbContextOptions<BiosmartContext> options) : base(options)
    {
        //бд создается при первом запуске, если такой базы нет
        Database.EnsureCreated();

        // The raw SQL uses SQLite syntax and IF NOT EXISTS, so repeated runs do nothing when the
        // table or index already exists.
        Database.ExecuteSqlRaw("CREATE TABLE IF NOT EXISTS 'BiosmartPerson' ('Id' INTEGER PRIMARY KEY AUTOINCREMENT,'Uid' TEXT NOT NULL,'Name' TEXT);");
        Database.ExecuteSqlRaw("CREATE INDEX IF NOT EXISTS 'IX_BiosmartPerson_Uid' ON 'BiosmartPerson' (Uid);");

        // The set is assigned here because the property has only a getter.
        BiosmartPerson = Set<BiosmartPerson>();

        // проверка на отсутствие изменений в структуре бд, и в случае, если они выполняются
        Database.Migrate();
    }
}
