/*
 * Builds the 6-byte executor payload for command 0x0501 from an IExecutorConfig: the address, a
 * zero byte, unlock and hold times, a flag byte, and a byte that combines two time nibbles.
 */
using dralaria.driver.perco.module.interfaces;
using dralaria.driver.perco.module.interfaces.resource;
using System;
using System.Collections.Generic;
using AutoMapper;

namespace dralaria.driver.perco.module.api.model.v2.config.resource
{
    internal class ExecutorConfig : IPercoData<IEnumerable<byte>>
    {
        internal const ushort CMND = 0x0501;
        private IExecutorConfig _executor;

        public ushort RealSize { get { return 6; } }
        public ushort Command { get { return CMND; } }

        internal ExecutorConfig(IExecutorConfig executor)
        {
            _executor = executor;
        }

        public IEnumerable<byte> Serialize()
        {
            // A null executor is only detected here, at serialization, where it throws an explicit
            // NullReferenceException; the constructor accepts it.
            if (_executor == null)
                throw new NullReferenceException("_executor");
            else
            {
                var result = new List<byte>(6);

                result.Add(_executor.Address);

                // Eight flags fill bits 0 to 7 in order. Each must be 0 or 1, since a larger value
                // spills into higher bits.
                byte argvF = 0x00;
                argvF |= (byte)_executor.StateContact;
                argvF |= (byte)(_executor.StateClosed << 1);
                argvF |= (byte)(_executor.NormalizeOut << 2);
                argvF |= (byte)(_executor.OutputMode << 3);
                argvF |= (byte)(_executor.UsePreaccess << 4);
                argvF |= (byte)(_executor.AntiPass << 5);
                argvF |= (byte)(_executor.Direction << 6);
                argvF |= (byte)(_executor.FireAlarmReact << 7);

                // The last byte takes the low nibble of ImpulseTime and the high nibble of
                // CommisionTime as it stands, without shifting, e.g. 0x03 and 0x20 give 0x23.
                result.AddRange(new byte[]{
                    0x00,
                    _executor.TimeUnlock,
                    _executor.HeldExecutor,
                    argvF,
                    (byte)((_executor.ImpulseTime & 0x0F) | (_executor.CommisionTime & 0xF0)),
                }
                );

                return result;

            }
        }
    }
}
