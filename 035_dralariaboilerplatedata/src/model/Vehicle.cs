/*
 * Immutable vehicle record whose parameterless constructor fills in empty defaults.
 */
namespace dralaria.boilerplate.data.model;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

public record Vehicle( string Uid, int SerialId, string LicensePlate, string Model, string Vin, string PersonExternalId, IReadOnlyDictionary<string, object> AdditionalParams )
{
	/// <summary>
	/// Model and Vin stay null. Each call creates its own dictionary, and record equality compares
	/// it by reference, so two default Vehicles are unequal.
	/// </summary>
	public Vehicle() : this( String.Empty, 0, String.Empty, null, null, String.Empty, new ConcurrentDictionary<string, object>() )
	{
	}
}
