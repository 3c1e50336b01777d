/*
 * A packed layout that GetServerState fills through ref.
 */
using System.Runtime.InteropServices;

namespace dralaria.driver.dea_security_fusion.module.impl.DeaMap;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
public struct TDeaMapServerState
{
    public ushort Zone;
    public uint InitDone;
    public uint LinkController;
    public uint SparesFlags;
    public ushort Sectors;
    public ushort Areas;
    public ushort SecLev;

    /// <summary>
    /// With Pack 2 the uints get no 4-byte padding, so Spare begins at offset 20 and the struct is
    /// 120 bytes.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
    public byte[] Spare;
}
