/*
 * Byte-sized code telling a first authentication (1) from a following one (0).
 */
namespace Brivimex.Protocol.Dtr.PRP18
{
    public enum MifarePlusAuthenticationType : byte
    {
        Following = (byte)0,
        First = (byte)1,
    }
}
