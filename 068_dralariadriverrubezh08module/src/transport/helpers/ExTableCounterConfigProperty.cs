/*
 * Stores a fixed counter value in the StartByte slot. Unpack ignores the raw bytes and returns
 * that value, and Pack writes no bytes.
 */
using System;

namespace dralaria.driver.rubezh_08.module.transport.helpers;

internal class ExTableCounterConfigProperty : ConfigProperty
{
    public ExTableCounterConfigProperty(int counterValue) : base(counterValue)
    {
    }

    public override object Unpack(byte[] raw)
    {
        return StartByte;
    }

    public override byte[] Pack(string value)
    {
        return Array.Empty<byte>();
    }
}
