/*
 * Event payload that carries a response command as an array of 16-bit words.
 */
using System;

namespace RunModule.Protocol
{
    internal sealed class ResponseArgs : EventArgs
    {
        internal ushort[] Command { get; private set; }

        internal ResponseArgs(ushort[] respCommand)
        {
            Command = respCommand;
        }
    }
}
