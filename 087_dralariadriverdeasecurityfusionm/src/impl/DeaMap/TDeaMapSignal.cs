/*
 * A packed record that GetSignal fills through ref.
 */
using System.Runtime.InteropServices;

namespace dralaria.driver.dea_security_fusion.module.impl.DeaMap;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
public struct TDeaMapSignal
{
    public ushort SigType;
    /// <summary>
    /// Nested by value as 84 bytes from offset 2; DateTime then lands at 96, giving 100 bytes.
    /// </summary>
    public TDeaMapZoneStatus Zone;
    public ushort Level;
    public ushort IoMsk;
    public ushort IoState;
    public ushort Cmd;
    public ushort Result;
    public uint DateTime;
}
