/*
 * Looks up a BiosmartPerson by string uid or int id, writes a general Person, and deletes one
 * person by id or all of them; every call takes a cancellation token, and the owner disposes the
 * repository.
 */
namespace dralaria.driver.biosmart.module.service
{
    using dralaria.boilerplate.data.model;
    using System.Threading.Tasks;

    public interface IBiosmartRepository : System.IDisposable
    {
        System.Threading.Tasks.ValueTask<BiosmartPerson> GetPerson(string uid, System.Threading.CancellationToken token);
        System.Threading.Tasks.ValueTask<BiosmartPerson> GetPerson(int id, System.Threading.CancellationToken token);
        System.Threading.Tasks.ValueTask UpdatePerson(Person person, System.Threading.CancellationToken token);
        System.Threading.Tasks.ValueTask DeletePerson(int id, System.Threading.CancellationToken token);
        System.Threading.Tasks.ValueTask DeleteAllPersons(System.Threading.CancellationToken token);
    }
}
