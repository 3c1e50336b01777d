/*
 * Builds word list requests: body 14, 6, then the index, under the base Command (CONFIGOBJECT
 * unless changed).
 */
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.transport.request_builders;

internal class WordRequestBuilder : RequestBuilder
{
    public WordRequestBuilder(ushort serialNumber)
        : base(serialNumber)
    {
    }

    public RubezhRequestPacket BuildListRequest(ushort index)
    {
        return Append([14])
            .Append([6])
            .Append(index)
            .Build();
    }

    /// <summary>
    /// This byte overload writes a one-byte index, where the ushort overload writes two bytes.
    /// </summary>
    public RubezhRequestPacket BuildListRequest(byte index)
    {
        return Append([14])
            .Append([6])
            .Append([index])
            .Build();
    }
}
