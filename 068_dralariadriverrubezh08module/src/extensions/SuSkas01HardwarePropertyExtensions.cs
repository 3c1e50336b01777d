/*
 * Reads the type and averaging bytes for each of the SKAS01 unit's four inputs from its Settings
 * and packs them into a RubezhSuSkas01 transport object. ToDto fills the common header fields,
 * then builds one nested RubezhSuSkas01Struct per input from that input's two getters. Keys follow
 * su_skas01_inputN_type and su_skas01_inputN_averaging.
 */
using System;
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.transport.models;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.extension;

namespace dralaria.driver.rubezh_08.module.extensions
{
    internal static class SuSkas01HardwarePropertyExtensions
    {
        /// <summary>
        /// Both values for each input are raw bytes passed straight through. No check ties Type to
        /// Averaging or limits their range.
        /// </summary>
        public static byte GetInput1Type(this ISuSkas01Unit unit) => unit.Settings.Get<byte>("su_skas01_input1_type", 0);
        public static byte GetInput1Averaging(this ISuSkas01Unit unit) => unit.Settings.Get<byte>("su_skas01_input1_averaging", 0);
        public static byte GetInput2Type(this ISuSkas01Unit unit) => unit.Settings.Get<byte>("su_skas01_input2_type", 0);
        public static byte GetInput2Averaging(this ISuSkas01Unit unit) => unit.Settings.Get<byte>("su_skas01_input2_averaging", 0);
        public static byte GetInput3Type(this ISuSkas01Unit unit) => unit.Settings.Get<byte>("su_skas01_input3_type", 0);
        public static byte GetInput3Averaging(this ISuSkas01Unit unit) => unit.Settings.Get<byte>("su_skas01_input3_averaging", 0);
        public static byte GetInput4Type(this ISuSkas01Unit unit) => unit.Settings.Get<byte>("su_skas01_input4_type", 0);
        public static byte GetInput4Averaging(this ISuSkas01Unit unit) => unit.Settings.Get<byte>("su_skas01_input4_averaging", 0);
        /// <summary>
        /// Input N's struct takes only input N's getters. Because the four blocks are identical
        /// apart from the digit, a mismatched digit would put one input's setting under another.
        /// </summary>
        public static RubezhSuSkas01 ToDto(this ISuSkas01Unit unit) => new()
        {
            HardwareType = unit.GetHardwareType(),
            Serial = unit.GetSerial(),
            Version = unit.GetVersion(),
            Subversion = unit.GetSubversion(),
            HardwareFlags = unit.GetHardwareFlags(),
            Input1 = new RubezhSuSkas01.RubezhSuSkas01Struct()
            {
                Type = unit.GetInput1Type(),
                Averaging = unit.GetInput1Averaging()
            },
            Input2 = new RubezhSuSkas01.RubezhSuSkas01Struct()
            {
                Type = unit.GetInput2Type(),
                Averaging = unit.GetInput2Averaging()
            },
            Input3 = new RubezhSuSkas01.RubezhSuSkas01Struct()
            {
                Type = unit.GetInput3Type(),
                Averaging = unit.GetInput3Averaging()
            },
            Input4 = new RubezhSuSkas01.RubezhSuSkas01Struct()
            {
                Type = unit.GetInput4Type(),
                Averaging = unit.GetInput4Averaging()
            }
        };
    }
}
