/*
 * Answers person access queries from an injected person data provider: one method looks up a
 * person by uid and checks their block flag and validity window, and the other scans every page
 * for a serial id.
 */
using System.Threading;
using System.Threading.Tasks;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;

namespace dralaria.driver.emulator.module.service;

internal class PersonAccessChecker : IPersonAccessChecker
{
    readonly IDataProvider<Person> persons;

    public PersonAccessChecker(IDataProvider<Person> personProvider) { persons = personProvider; }

    public async ValueTask<bool> CheckAccess(string personUid, CancellationToken token)
    {
        Person p = await persons.Get(personUid, token);
        var now = System.DateTime.Now;
        // An unknown person makes p? yield null, and null == false is false, so access is denied
        // before Properties is touched; Begin and Expired bounds are inclusive and compared with
        // local time.
        return p?.Properties.IsBlocked == false && (p.Properties.Begin == null || p.Properties.Begin <= now) &&
               (p.Properties.Expired == null || p.Properties.Expired >= now);
    }

    public async ValueTask<Person> FindBySerialId(int serialId, CancellationToken token)
    {
        if (serialId <= 0)
        {
            return null;
        }

        // Pages are scanned in order and the first match ends the scan, so among duplicate serial
        // ids the earliest one found wins.
        await foreach (PagedResponse<Person> pr in persons.GetAllPaged(token))
        {
            foreach (Person pp in pr.Items)
            {
                if (pp.SerialId == serialId)
                {
                    return pp;
                }
            }
        }

        return null;
    }
}
