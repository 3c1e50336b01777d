/*
 * Holds one SK01 device's settings: two eight-byte reader blocks followed by a single byte, after
 * the base part. The protected constructor passes each block's offset to the nested Parse. GetRaw
 * calls each block's Write in the same order and then appends FullTmCode. TryParse checks the
 * length before any indexing.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// The SK01 device's record: the common header, then its own fields in the order below, one byte
/// each (a flag 0 or 1).
/// </summary>
public record RubezhSuSk01 : RubezhSu
{
    /// <summary>
    /// Each reader starts as an empty instance, so one left unset still writes eight zero bytes.
    /// </summary>
    public RubezhSk01 Reader1 { get; init; } = new();
    public RubezhSk01 Reader2 { get; init; } = new();
    public byte FullTmCode { get; init; }

    public RubezhSuSk01() { }

    protected RubezhSuSk01(byte[] data) : base(data)
    {
        Reader1 = RubezhSk01.Parse(data, 6);
        // Reader1 covers indexes 6 to 13 and Reader2 covers 14 to 21, leaving 22 for FullTmCode;
        // hence the 23-byte minimum in TryParse.
        Reader2 = RubezhSk01.Parse(data, 14);
        FullTmCode = data[22];
    }

    public static bool TryParse(byte[] data, out RubezhSuSk01 dto)
    {
        dto = data.Length < 23 ? null! : new RubezhSuSk01(data);
        return dto is not null;
    }

    public override IReadOnlyCollection<byte> GetRaw()
    {
        var raw = new List<byte>(base.GetRaw());
        Reader1.Write(raw);
        Reader2.Write(raw);
        raw.Add(FullTmCode);
        return raw;
    }

    public record RubezhSk01
    {
        public byte Type { get; init; }
        public byte Mode { get; init; }
        public bool StandaloneModePinCode { get; init; }
        public byte ArmDisarmDevice { get; init; }
        public bool OwnerZone { get; init; }
        public bool InvertOwnerZone { get; init; }
        public byte LockTime { get; init; }
        public byte DoorTime { get; init; }

        internal static RubezhSk01 Parse(byte[] data, int offset) => new()
        {
            Type = data[offset + 0],
            Mode = data[offset + 1],
            StandaloneModePinCode = data[offset + 2] != 0,
            ArmDisarmDevice = data[offset + 3],
            OwnerZone = data[offset + 4] != 0,
            InvertOwnerZone = data[offset + 5] != 0,
            LockTime = data[offset + 6],
            DoorTime = data[offset + 7],
        };

        /// <summary>
        /// Writes the eight fields in the order Parse reads them, with the three flags as 1 or 0.
        /// </summary>
        internal void Write(List<byte> raw)
        {
            raw.Add(Type);
            raw.Add(Mode);
            raw.Add((byte)(StandaloneModePinCode ? 1 : 0));
            raw.Add(ArmDisarmDevice);
            raw.Add((byte)(OwnerZone ? 1 : 0));
            raw.Add((byte)(InvertOwnerZone ? 1 : 0));
            raw.Add(LockTime);
            raw.Add(DoorTime);
        }
    }
}
