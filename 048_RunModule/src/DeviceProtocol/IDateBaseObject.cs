/*
 * Contract for a named record with two ids that can parse an instance of T from raw bytes.
 */
using System.Collections.Generic;

namespace RunModule.DeviceProtocol
{
    interface IDateBaseObject<T> where T : class, new ()
    {
        string Name { get; }
        int DataBaseID { get; }
        string IntellectID { get; }

        T Parse(IList<byte> data);
    }
}
