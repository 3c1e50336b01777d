namespace RunModule
{
    using System.Collections.Generic;

    /// <summary>
    /// A packet sent as a request: it gets a transaction id and the transport waits for the reply
    /// that carries the same id.
    /// </summary>
    interface ISphinxRequestData : ISerializable<IEnumerable<byte>>, IPacketType
    {
    }
}
