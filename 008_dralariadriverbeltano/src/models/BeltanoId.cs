/*
 * Represents an object identity as a group code plus two 64-bit halves, and converts it to and
 * from a 20-byte Base64 string and a Uuid. The byte layout is a 4-byte group code at offset 0,
 * then High at offset 4 and Low at offset 12, using BitConverter's platform byte order. The string
 * constructor and ToString map group codes the same way, so a valid string round-trips. Only ids
 * in the NONE group convert to a Uuid.
 */
using dralaria.driver.beltano.module.types;
using dralaria.driver.beltano.grpc.common;

namespace dralaria.driver.beltano.models;

public record BeltanoId
{
    /// <summary>
    /// Each access builds a new instance; record value equality still makes two reads compare
    /// equal.
    /// </summary>
    public static BeltanoId None => new(GroupId.NONE, 0, 0);

    public static BeltanoId Root => new(GroupId.ROOT, 0, 0);

    public static BeltanoId LanControllersGroup => new(GroupId.LAN_CONTROLLERS_GROUP, 0, 0);

    public static BeltanoId VirtualControllersGroup => new(GroupId.VIRTUAL_CONTROLLERS_GROUP, 0, 0);

    public static BeltanoId ConvertersGroup => new(GroupId.CONVERTERS_GROUP, 0, 0);

    public static BeltanoId FaceTerminalsGroup => new(GroupId.FACETERMINALS_GROUP, 0, 0);

    public static BeltanoId KeysGroup => new(GroupId.KEYS_GROUP, 0, 0);

    public GroupId VirtualObjectId { get; private set; }

    public ulong High { get; private set; }

    public ulong Low { get; private set; }

    public BeltanoId(GroupId virtualObjectId, ulong high, ulong low)
    {
        VirtualObjectId = virtualObjectId;
        High = high;
        Low = low;
    }

    /// <summary>
    /// Ids built from a Uuid always fall in the NONE group, so ToUuid accepts them.
    /// </summary>
    public BeltanoId(Uuid uuid)
    {
        VirtualObjectId = GroupId.NONE;
        High = uuid.High64;
        Low = uuid.Low64;
    }

    public BeltanoId(string base64)
    {
        // A null, empty or whitespace string yields Root rather than None; ToString of Root then
        // gives a non-empty 28-character string, so this case does not round-trip.
        if (string.IsNullOrWhiteSpace(base64))
        {
            VirtualObjectId = GroupId.ROOT;
            High = 0;
            Low = 0;
            return;
        }

        var bytes = Convert.FromBase64String(base64);
        
        // 20 bytes are 4 for the group code plus 8 each for High and Low; any other length is
        // rejected.
        if ( bytes.Length != 20 )
            throw new  InvalidOperationException("Failed to create BeltanoId. Incorrect length");

        // For example, a leading code of 2001 yields LAN_CONTROLLERS_GROUP; an unlisted code
        // throws ArgumentException.
        VirtualObjectId = BitConverter.ToUInt32(bytes) switch
        {
            0 => GroupId.NONE,
            1000 => GroupId.ROOT,
            2000 => GroupId.CONVERTERS_GROUP,
            2001 => GroupId.LAN_CONTROLLERS_GROUP,
            2002 => GroupId.VIRTUAL_CONTROLLERS_GROUP,
            2003 => GroupId.FACETERMINALS_GROUP,
            2004 => GroupId.KEYS_GROUP,
            _ => throw new ArgumentException($"Failed to create BeltanoId. Not defined VirtualObjectId for value = {BitConverter.ToUInt32(bytes)}")
        };
        High = BitConverter.ToUInt64(bytes,4);
        Low = BitConverter.ToUInt64(bytes,12);
    }

    public override string ToString()
    {
        var bytes = new byte[20];

        // This table must stay the exact inverse of the one in the string constructor, or ToString
        // output stops parsing back to the same id.
        uint virtual_id = VirtualObjectId switch
        {
            GroupId.NONE => 0,
            GroupId.ROOT => 1000,
            GroupId.CONVERTERS_GROUP => 2000,
            GroupId.LAN_CONTROLLERS_GROUP => 2001,
            GroupId.VIRTUAL_CONTROLLERS_GROUP => 2002,
            GroupId.FACETERMINALS_GROUP => 2003,
            GroupId.KEYS_GROUP => 2004,
            _ => throw new ArgumentException($"Unknown VirtualObject: {VirtualObjectId}")
        };
        
        Array.Copy(BitConverter.GetBytes(virtual_id), 0, bytes, 0, 4);
        Array.Copy(BitConverter.GetBytes(High), 0, bytes, 4, 8);
        Array.Copy(BitConverter.GetBytes(Low), 0, bytes, 12, 8);
        
        return Convert.ToBase64String(bytes);
    }

    public Uuid ToUuid()
    {
        // Special group ids carry no Uuid, so only NONE converts.
        if (VirtualObjectId != GroupId.NONE)
            throw new InvalidOperationException(
                $"Failed to convert BeltanoId to Uuid. This BeltanoId of special object" );
        
        return new Uuid { High64 = High, Low64 = Low};
    }
}
