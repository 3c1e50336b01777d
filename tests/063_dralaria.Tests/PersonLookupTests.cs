/*
 * Checks that the person data provider resolved from the driver's services looks a person up by
 * uid alone. Of three people seeded into the shared AccessManagerHost store, a lookup by uid
 * yields exactly that one, and an unknown uid gives null. The collection attribute keeps these
 * tests from running in parallel with the other tests that share the access-manager host.
 */
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using Ixraren.Am;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace dralaria.Tests;

[Collection("AccessManager")]
public class PersonLookupTests : IClassFixture<AccessManagerHost>
{
    private readonly AccessManagerHost _host;

    public PersonLookupTests(AccessManagerHost host) => _host = host;

    [Fact]
    public async Task PersonProvider_FindsPersonByUidAlone()
    {
        foreach (var id in new[] { "lookup-anna", "lookup-boris", "lookup-clara" })
            _host.Store.People[id] = new PersonDescriptor { Id = id, Name = id };
        using var scope = _host.Driver.Services.CreateScope();
        var provider = scope.ServiceProvider.GetRequiredService<IDataProvider<Person>>();

        // As a driver names the person of an event: the access manager answers that person, not the first it holds.
        var found = new List<Person>();
        await foreach (var person in provider.FindAll(new Person { Uid = "lookup-boris" }, default))
            found.Add(person);
        Assert.Equal("lookup-boris", Assert.Single(found).Uid);
        Assert.Null(await provider.Find(new Person { Uid = "5" }, default));
    }
}
