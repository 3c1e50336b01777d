/*
 * Pairs a list of states that have no bindings with a method that switches off those states when a
 * new state list leaves them out.
 */
namespace dralaria.driver.forteza.module.interfaces;

using Microsoft.Extensions.Localization;
using primitives.poco.interfaces;
using primitives.service.interfaces;

public interface IFortezaStatesManagement
{
	List<string> GetStatesListWithoutBinds();

	ValueTask DisableUnabledUnbindedStates(List<string> newStates, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token);
}
