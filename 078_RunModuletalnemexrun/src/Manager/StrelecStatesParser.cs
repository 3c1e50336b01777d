/*
 * Turns raw state bytes from the controller into ObjectState names by reading each byte list as
 * bit flags, starting from the low bit of the first byte. Bit i selects entry i of the matching
 * name table. Every set bit with a non-empty name is added, and when none apply the state is
 * NORMAL. Each method checks the byte count first and throws on null or on a wrong length.
 */
using System;
using System.Collections.Generic;

using CSharpRunUtils.IntellectTree;

namespace RunModule.talnemex_run.Manager
{
    /// <summary>
    /// Парсер состояний Стрельца
    /// </summary>
    internal class StrelecStatesParser
    {
        /// <summary>
        /// Массив состояний раздела
        /// </summary>
        private static readonly string[] _partitionStates = new string[]{
            "GUARD_ALARM",
            "TECHNOLOGICAL_ALARM",
            "FIRE_ALARM",
            "FIRE_ATTENTION",
            "BREAKING",
            "DISREPAIR",
            "COMPULSION",
            "ARM",
            "ROUND",
            "PANIC",
            "DELAY",
            "REARM",
            string.Empty,
            "BLOCK"
        };

        /// <summary>
        /// Массив состояний детектора
        /// </summary>
        private static readonly string[] _deviceStates = new string[]{
            "DV",
            "OP",
            "RP",
            "VIOLATION",
            "FIRE",
            "DISREPAIR",
            "SUBSTITUTION",
            "NOLINK"
        };

        /// <summary>
        /// Массив состояний групп выходов
        /// </summary>
        private static readonly string[] _groupOutputsStates = new string[]{
            "AUTOMATICS_ON",
            "ACTIVATE",
            "UPA_FIRE",
            "UPA_START",
            "UPA_DISREPAIR",
            "UPA_BLOCK"
        };

        /// <summary>
        /// Needs exactly two bytes. The 14 names cover bits 0 to 13; bit 12 has an empty name and
        /// is skipped, and bits 14 and 15 are never read.
        /// </summary>
        public static ObjectState GetPartitionState(List<byte> data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            if (data.Count != 2)
            {
                throw new ArgumentException("The value of data.Count should be equal to 2", nameof(data));
            }

            ObjectState state = new ObjectState();

            for (int i = 0; i < _partitionStates.Length; i++)
            {
                if (getFlag(data, i) && !string.IsNullOrEmpty(_partitionStates[i]))
                {
                    state.Add(_partitionStates[i]);
                }
            }

            // No named flag was set, which is reported as NORMAL.
            if (state.IsEmpty)
            {
                state.Add("NORMAL");
            }

            return state;
        }

        /// <summary>
        /// Needs exactly one byte; only bits 0 to 5 have names, so bits 6 and 7 never affect the
        /// result.
        /// </summary>
        public static ObjectState GetGroupOutputState(List<byte> data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            if (data.Count != 1)
            {
                throw new ArgumentException("The value of data.Count should be equal to 1", "data.Count");
            }

            ObjectState state = new ObjectState();

            for (int i = 0; i < _groupOutputsStates.Length; i++)
            {
                if (getFlag(data, i) && !string.IsNullOrEmpty(_groupOutputsStates[i]))
                {
                    state.Add(_groupOutputsStates[i]);
                }
            }

            if (state.IsEmpty)
            {
                state.Add("NORMAL");
            }

            return state;
        }

        /// <summary>
        /// Two bytes are required but only eight names exist, so only the first byte is inspected
        /// and the second never affects the result.
        /// </summary>
        public static ObjectState GetDeviceState(List<byte> data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            if (data.Count != 2)
            {
                throw new ArgumentException("The value of data.Count should be equal to 2", nameof(data));
            }

            ObjectState state = new ObjectState();

            for (int i = 0; i < _deviceStates.Length; i++)
            {
                if (getFlag(data, i) && !string.IsNullOrEmpty(_deviceStates[i]))
                {
                    state.Add(_deviceStates[i]);
                }
            }

            if (state.IsEmpty)
            {
                state.Add("NORMAL");
            }

            return state;
        }

        /// <summary>
        /// Maps a flag index to a byte and a bit. Index 9 gives byte 1, bit 1 and mask 2, and the
        /// flag is set when that byte has the bit of value 2.
        /// </summary>
        private static bool getFlag(List<byte> data, int index)
        {
            int byteIndex = index / 8;
            int bitIndex = index % 8;
            int mask = 1 << bitIndex;
            return (data[byteIndex] & mask) == mask;
        }
    }
}
