using System.Collections.Generic;

namespace dralaria.lib.driver.states;

/// <summary>
/// A record wrapping a dictionary of StateRecord values keyed by string.
/// </summary>
internal record States(IDictionary<string, StateRecord> StatesCollection);
