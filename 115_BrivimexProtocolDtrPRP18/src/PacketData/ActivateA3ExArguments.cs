namespace Brivimex.Protocol.Dtr.PRP18.PacketData
{
    /// <summary>
    /// Request payload of the extended activation, laid out as ActivateA3Arguments.
    /// </summary>
    [Name(CommandType.ActivateA3Ex)]
    public class ActivateA3ExArguments : ActivateA3Arguments
    {
    }
}
