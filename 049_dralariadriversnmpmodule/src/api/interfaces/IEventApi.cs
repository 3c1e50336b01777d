/*
 * Exposes events as an asynchronous sequence of models, read one at a time.
 */
using System.Collections.Generic;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.snmp.module.api.interfaces;

public interface IEventApi
{
	IAsyncEnumerable<IIxrarenModel> GetEvents();
}
