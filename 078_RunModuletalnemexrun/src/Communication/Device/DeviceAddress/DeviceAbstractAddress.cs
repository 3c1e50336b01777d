/*
 * Base of the four device address kinds: Type gives the two-bit code that DevicePacket writes into
 * its flags byte, and each As* property casts with "as", so it yields null when the instance is a
 * different kind.
 */
using System;

namespace RunModule.talnemex_run.Communication.Device.DeviceAddress
{
    internal abstract class DeviceAbstractAddress
    {
        internal enum Types : byte
        {
            Node = 0,
            Tag = 1,
            Group = 2,
            NeuronId = 3
        }

        internal abstract Types Type { get; }

        internal DeviceNodeAddress AsNodeAddress => this as DeviceNodeAddress;
        internal DeviceTagAddress AsTagAddress => this as DeviceTagAddress;
        internal DeviceGroupAddress AsGroupAddress => this as DeviceGroupAddress;
        internal DeviceNeuronIdAddress AsNeuronIdAddress => this as DeviceNeuronIdAddress;
    }
}
