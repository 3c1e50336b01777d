/*
 * Describes an access point unit: its byte address, AntiPass value and IsForcedVerify flag, plus
 * lookup of its readers by uid.
 */
using System.Collections.Generic;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.perco.module.interfaces.resource;

public interface IAccessPoint : IUnit
{ 
    public byte Address { get; }

	public int AntiPass { get; }
	public bool IsForcedVerify { get; }
	public bool IsOwnerReader(string uid);
	public IReader GetReader(string uid);

	public IEnumerable<IReader> GetReaders();
}
