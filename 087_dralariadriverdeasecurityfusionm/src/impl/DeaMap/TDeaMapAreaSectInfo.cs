/*
 * A 2-byte-packed layout filled by the area and sector info calls.
 */
using System.Runtime.InteropServices;

using dralaria.driver.dea_security_fusion.module.consts;

namespace dralaria.driver.dea_security_fusion.module.impl.DeaMap;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
public struct TDeaMapAreaSectInfo
{
    public byte Kind;
    public ushort Num;

    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
    public string Name;


    /// <summary>
    /// Offsets are Kind 0, Num 2, Name 4 to 64 and Links from 66; 128 ushorts make 322 bytes in
    /// all.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = DeaMapConsts.MAX_SECT_AREA_LINKS)]
    public ushort[] Links;
}
