/*
 * Read-only view of one identifier with its access levels and extra named values. Implementers
 * must also supply equality against any other IIdentifier, the type held in VerificationRequest
 * and ReaderResponse arrays.
 */
namespace dralaria.boilerplate.data.model;

using System;
using System.Collections.Generic;

public interface IIdentifier : IEquatable<IIdentifier>
{
	public string Uid { get; }

	public int SerialId { get; }

	public string Name { get; }

	public bool Blocked { get; }

	public bool AntiPassBack { get; }

	public IReadOnlyCollection<Level> AccessLevels { get; }

	public IReadOnlyCollection<Level> InheritAccessLevels { get; }

	public IReadOnlyDictionary<string, object> AdditionalParams { get; }
}
