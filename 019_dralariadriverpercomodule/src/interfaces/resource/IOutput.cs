/*
 * Declares an output's byte address, type, normal state, program number and work time, plus a
 * ushort mask.
 */
using System;

namespace dralaria.driver.perco.module.interfaces.resource;

public interface IOutput
{
	public byte Address { get; }
	public byte Type { get; }
	public byte NormalState { get; } // Нормально закрыт (NZ), Нормально открыт (NO)
	public byte ProgNum { get; }
	public byte WorkTime { get; }
	public ushort Mask { get; }
}
