/*
 * Card handling for a person within one branch: deleting the person's cards or assigning a card,
 * each reported as an IApiResult.
 */
namespace dralaria.driver.solderel.module.api.interfaces;

using dralaria.boilerplate.data.model;
using dralaria.driver.solderel.module.interfaces;

public interface IKeyApi : IDisposable
{
    Task<IApiResult> DeleteCards(Person person, IBranch branch, CancellationToken token);
    Task<IApiResult> AssignCard(Person person, IBranch branch, CancellationToken token);
}
