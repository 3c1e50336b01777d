using System.Runtime.CompilerServices;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.bastion3.module.api;
using dralaria.driver.bastion3.module.consts;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.bastion3.module.services;

/// <summary>
/// Hands the host the data consumer of a server: its BastionCardApi, bound to the device's root, creates, changes
/// and deletes the people it is given.
/// </summary>
public class Bastion3DPFactory(IDriverContext context, IServiceProvider provider, IDataProvider<Person> people) : IFactoryDataProcessor
{
    public string AsmName => Bastion3Consts.ASM_NAME;

    public IDataConsumer CreateConsumer(string uid) =>
        new Bastion3Consumer(ActivatorUtilities.CreateInstance<BastionCardApi>(provider, ((Bastion3Driver)context.GetDeviceController(uid)).GetRoot(uid)), people);

    // The server provides no data to the host and reads no cards for it.
    public IDataProvider<TData> CreateDataProvider<TData>(string uid) => null!;

    public IControlReader CreateControlReader(string uid) => null!;
}

/// <summary>
/// An upload sends every person of the host; an update creates or changes the new person and deletes a removed one.
/// </summary>
internal record Bastion3Consumer(BastionCardApi Cards, IDataProvider<Person> People) : IDataConsumer
{
    public async Task<DataError> Update<T>(T oldOne, T newOne, CancellationToken token)
    {
        switch (oldOne, newOne)
        {
            case (Person person, null):
                await Cards.DeleteCardAsync(person, token);
                break;
            case (_, Person person):
                await Cards.UpdateCardAsync(person, token);
                break;
            default:
                return DataError.NotSupported;
        }

        return DataError.NoError;
    }

    public async IAsyncEnumerable<Progression> Upload(string uid, [EnumeratorCancellation] CancellationToken token)
    {
#pragma warning disable CS0618 // The host's person provider pages on its own.
        await foreach (var person in People.GetAll(token))
#pragma warning restore CS0618
            if (person is not null)
                await Cards.UpdateCardAsync(person, token);
        yield return new Progression(100, true, DataError.NoError);
    }
}
