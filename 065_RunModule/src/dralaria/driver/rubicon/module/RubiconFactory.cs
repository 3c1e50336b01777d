/*
 * Builds the driver's tree units from configuration messages, one class for each Rubicon object
 * type. RubiconDi registers it as a transient IUnitFactory. The base Factory receives the logger,
 * the mapper and the localizer and calls GetUnit. GetUnit maps the exact message type string to a
 * constructor and throws for any type it does not know. Its identity strings are the same as
 * RubiconModule's, and its ServiceOwner "AXRBC_PPK" is also the objtype that LoadConfig treats as
 * the panel's own record.
 */
using System;
using System.Collections.Concurrent;
using dralaria.driver.adapter.abstractions;
using RunModule;
using DRAREREX.Misc;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using AutoMapper;
using dralaria.primitives;
using RubiconRoot = RunModule.RubiconRoot;

namespace dralaria.driver.rubicon.module
{
    /// <summary>
    /// Passes itself as the generic argument, so the base's typed services are keyed to this
    /// factory.
    /// </summary>
    public class RubiconFactory : Factory<RubiconFactory>
    {
        /// <summary>
        /// The same logger instance that is handed to the base constructor.
        /// </summary>
        private readonly ILogger _logger;
        /// <summary>
        /// The same mapper instance that is handed to the base constructor.
        /// </summary>
        private readonly IMapper _mapper;
        /// <summary>
        /// These four values match RubiconModule's overrides, which keeps the factory and the
        /// device controller identified as the same driver.
        /// </summary>
        public override string Brand => "Rubicon";
        public override string Model => "PPK (E-M-T)";
        public override string ServiceOwner => "AXRBC_PPK";
        public override string AsmName => "dralaria.driver.rubicon";

        /// <summary>
        /// The localizer goes only to the base class; the logger and the mapper are also kept in
        /// fields.
        /// </summary>
        public RubiconFactory(ILogger<RubiconFactory> logger, IMapper mapper, 
            IStringLocalizer<RubiconFactory> stringLocalizer) : base(logger, mapper, stringLocalizer)
        {
            _logger = logger;
            _mapper = mapper;
        }

        /// <summary>
        /// The unit type is chosen from msg.SourceType, and each type arm except one builds its
        /// unit from the whole message. The exception is "AXRBC", which builds RubiconRoot from the
        /// "objid" parameter alone. RubiconRoot here means RunModule.RubiconRoot through the using
        /// alias.
        /// </summary>
        protected override SharpUtils.TreeBase GetUnit(string sourceType, Msg msg)
        {
            // Matching is exact and case-sensitive, with no prefix matching, so
            // "AXRBC_PPK_AU_ISM22" and "AXRBC_PPK_AU_ISM220" reach different classes. The
            // PPK-prefixed and KA2-prefixed families build separate classes even for the same
            // suffix, such as AU_AR1. A duplicate constant arm is a compile error in a switch
            // expression. A new object type needs its own arm placed before the discard; otherwise
            // it reaches the discard, which throws InvalidOperationException("Bad tree structure")
            // instead of returning a unit.
            return msg.SourceType switch
            {
                // general
                "AXRBC" => new RubiconRoot(msg.GetParam("objid")),
                "AXRBC_PPK" => new RubiconPPK(msg),
                // train
                "AXRBC_PPK_TRAIN" => new RubiconPPKTrain(msg),
                // Ka-2
                "AXRBC_PPK_AU_A2DPI" => new RubiconPPKAUA2DPI(msg),
                "AXRBC_PPK_AU_A2DPI_M" => new RubiconPPKAUA2DPIM(msg),
                "AXRBC_PPK_AU_AVI" => new RubiconPPKAUAVI(msg),
                "AXRBC_PPK_AU_AMK" => new RubiconPPKAUAMK(msg),
                "AXRBC_PPK_AU_AOPI" => new RubiconPPKAUAOPI(msg),
                "AXRBC_PPK_AU_AR1" => new RubiconPPKAUAR1(msg),
                "AXRBC_PPK_AU_AR5" => new RubiconPPKAUAR5(msg),
                "AXRBC_PPK_AU_ARMINI" => new RubiconPPKAUARMINI(msg),
                "AXRBC_PPK_AU_ATI" => new RubiconPPKAUATI(msg),
                "AXRBC_PPK_AU_IR" => new RubiconPPKAUIR(msg),
                "AXRBC_PPK_AU_IRS" => new RubiconPPKAUIRS(msg),
                "AXRBC_PPK_AU_ISM1" => new RubiconPPKAUISM1(msg),
                "AXRBC_PPK_AU_ISM2" => new RubiconPPKAUISM2(msg),
                "AXRBC_PPK_AU_ISM22" => new RubiconPPKAUISM22(msg),
                "AXRBC_PPK_AU_ISM220" => new RubiconPPKAUISM220(msg),
                "AXRBC_PPK_AU_ISM4" => new RubiconPPKAUISM4(msg),
                "AXRBC_PPK_AU_MKZ" => new RubiconPPKAUMKZ(msg),
                "AXRBC_PPK_AU_MPT" => new RubiconPPKAUMPT(msg),
                "AXRBC_PPK_AU_OSZ" => new RubiconPPKAUOSZ(msg),
                "AXRBC_PPK_AU_ISM5" => new RubiconPPKAUISM5(msg),
                "AXRBC_AREA" => new RubiconArea(msg),
                "AXRBC_RULE" => new RubiconRule(msg),
                "AXRBC_SCRIPT" => new RubiconScript(msg),
                
                // technological controller
                "AXRBC_TCO_FAILURE_OUTPUT" => new RubiconTCOFailureOutput(msg),
                "AXRBC_TCO_TECHNO_INPUT" => new RubiconTCOTechnoInput(msg),
                "AXRBC_TCO_RESET_INPUT" => new RubiconTCOResetInput(msg),
                "AXRBC_TCO_FIRE" => new RubiconTCOFire(msg),
                "AXRBC_TCO_MANUAL_FIRE" => new RubiconTCOManualFire(msg),
                "AXRBC_TCO_FIRE1_OUTPUT" => new RubiconTCOFire1Output(msg),
                "AXRBC_TCO_FIRE2_OUTPUT" => new RubiconTCOFire2Output(msg),
                "AXRBC_TCO_ALARM_INPUT" => new RubiconTCOAlarmInput(msg),
                "AXRBC_TCO_BUTTON_ARM" => new RubiconTCOButtonArm(msg),
                "AXRBC_TCO_BUTTON_DISARM" => new RubiconTCOButtonDisarm(msg),
                "AXRBC_TCO_ALARM_OUTPUT" => new RubiconTCOAlarmOutput(msg),
                "AXRBC_TCO_ARM_OUTPUT" => new RubiconTCOArmOutput(msg),
                "AXRBC_TCO_DUTY_C_INPUT" => new RubiconTCODutyCInput(msg),
                "AXRBC_TCO_EXTINGUISH_OUTPUT" => new RubiconTCOExtinguishOutput(msg),
                "AXRBC_TCO_EVACUATION_OUTPUT" => new RubiconTCOEvacuationOutput(msg),
                "AXRBC_TCO_DIRECTION" => new RubiconTCODirection(msg),
                "AXRBC_TCO_RC_INPUT" => new RubiconTCORCInput(msg),
                "AXRBC_TCO_LAUNCH_E_INPUT" => new RubiconTCOLaunchEInput(msg),
                "AXRBC_TCO_LAUNCH_C_INPUT" => new RubiconTCOLaunchCInput(msg),
                "AXRBC_TCO_FAILURE_INPUT" => new RubiconTCOFailureInput(msg),
                "AXRBC_TCO_ANNUNCIATOR" => new RubiconTCOAnnunciator(msg),
                "AXRBC_TCO_AREA_LINK" => new RubiconTCOAreaLink(msg),
                "AXRBC_TCO_READER" => new RubiconTCOReader(msg),
                "AXRBC_TCO_AP" => new RubiconTCOAccessPoint(msg),
                "AXRBC_TCO_UNIVERSAL_OUTPUT" => new RubiconTCOUniversalOutput(msg),
                
                // Ka-2-2
                "AXRBC_SU_KA2" => new RubiconSUKA2(msg),
                "AXRBC_KA2_TRAIN" => new RubiconKA2Train(msg),
                "AXRBC_KA2_AU_A2DPI" => new RubiconKA2AUA2DPI(msg),
                "AXRBC_KA2_AU_A2DPI_M" => new RubiconKA2AUA2DPIM(msg),
                "AXRBC_KA2_AU_AVI" => new RubiconKA2AUAVI(msg),
                "AXRBC_KA2_AU_AMK" => new RubiconKA2AUAMK(msg),
                "AXRBC_KA2_AU_AOPI" => new RubiconKA2AUAOPI(msg),
                "AXRBC_KA2_AU_AR1" => new RubiconKA2AUAR1(msg),
                "AXRBC_KA2_AU_AR5" => new RubiconKA2AUAR5(msg),
                "AXRBC_KA2_AU_ARMINI" => new RubiconKA2AUARMINI(msg),
                "AXRBC_KA2_AU_ATI" => new RubiconKA2AUATI(msg),
                "AXRBC_KA2_AU_IR" => new RubiconKA2AUIR(msg),
                "AXRBC_KA2_AU_IRS" => new RubiconKA2AUIRS(msg),
                "AXRBC_KA2_AU_ISM1" => new RubiconKA2AUISM1(msg),
                "AXRBC_KA2_AU_ISM2" => new RubiconKA2AUISM2(msg),
                "AXRBC_KA2_AU_ISM22" => new RubiconKA2AUISM22(msg),
                "AXRBC_KA2_AU_ISM220" => new RubiconKA2AUISM220(msg),
                "AXRBC_KA2_AU_ISM4" => new RubiconKA2AUISM4(msg),
                "AXRBC_KA2_AU_MKZ" => new RubiconKA2AUMKZ(msg),
                "AXRBC_KA2_AU_MPT" => new RubiconKA2AUMPT(msg),
                "AXRBC_KA2_AU_OSZ" => new RubiconKA2AUOSZ(msg),
                "AXRBC_KA2_AU_ISM5" => new RubiconKA2AUISM5(msg),
                
                // Kd-2
                "AXRBC_SU_KD2" => new RubiconSUKD2(msg),
                "AXRBC_SU_BIS" => new RubiconSUBIS(msg),
                "AXRBC_SU_BIS01" => new RubiconSUBIS01(msg),
                "AXRBC_SU_PPD01" => new RubiconSUPPD01(msg),
                "AXRBC_SU_PPO01" => new RubiconSUPPO01(msg),
                "AXRBC_SU_PUO03" => new RubiconSUPUO03(msg),
                "AXRBC_SU_PUO03R" => new RubiconSUPUO03R(msg),
                "AXRBC_SU_SKIU01" => new RubiconSUSKIU01(msg),
                "AXRBC_SU_SKIU02" => new RubiconSUSKIU02(msg),
                "AXRBC_SU_SKSHS01" => new RubiconSUSKSHS01(msg),
                "AXRBC_SU_SKSHS02" => new RubiconSUSKSHS02(msg),
                "AXRBC_SU_SKSHS04" => new RubiconSUSKSHS04(msg),
                "AXRBC_SU_IBP12" => new RubiconSUIBP12(msg),
                "AXRBC_SU_SKUP01" => new RubiconSUSKUP01(msg),
                "AXRBC_SU_TI" => new RubiconSUTI(msg),
                "AXRBC_SU_SKIU06" => new RubiconSUSKIU06(msg),
                "AXRBC_SU_SKSHS16" => new RubiconSUSKSHS16(msg),
                
                // Ladoga
                "AXRBC_LADOGA_RK" => new LadogaRK(msg),
                "AXRBC_LADOGA_PD" => new LadogaPD(msg),
                "AXRBC_LADOGA_MK" => new LadogaMK(msg),
                "AXRBC_LADOGA_MK1" => new LadogaMK1(msg),
                "AXRBC_LADOGA_IPR" => new LadogaIPR(msg),
                "AXRBC_LADOGA_FOTON_12" => new LadogaFoton12(msg),
                "AXRBC_LADOGA_FOTON_19" => new LadogaFoton19(msg),
                "AXRBC_LADOGA_FOTON_SH2" => new LadogaFotonSH2(msg),
                "AXRBC_LADOGA_FOTON_12B" => new LadogaFoton12B(msg),
                "AXRBC_LADOGA_GLASS_3" => new LadogaGlass3(msg),
                "AXRBC_LADOGA_KTC" => new LadogaKTC(msg),
                "AXRBC_LADOGA_PIRON8" => new LadogaPiron8(msg),
                "AXRBC_LADOGA_PIRON8B" => new LadogaPiron8B(msg),
                "AXRBC_LADOGA_STZ" => new LadogaSTZ(msg),
                "AXRBC_LADOGA_GRAN" => new LadogaGran(msg),
                "AXRBC_LADOGA_TRUBACH" => new LadogaTrubach(msg),
                "AXRBC_LADOGA_TRUBACH_T" => new LadogaTrubachT(msg),
                "AXRBC_LADOGA_ZVON" => new LadogaZvon(msg),
                
                "AXRBC_LADOGA_BKV" => new LadogaBKV(msg),
                "AXRBC_LADOGA_BRV" => new LadogaBRV(msg),
                "AXRBC_LADOGA_KTC1" => new LadogaKTC1(msg),
                "AXRBC_LADOGA_MK2" => new LadogaMK2(msg),
                "AXRBC_LADOGA_MK3" => new LadogaMK3(msg),
                "AXRBC_LADOGA_PIRON_S2" => new LadogaPironS2(msg),
                "AXRBC_LADOGA_PIRON4" => new LadogaPiron4(msg),
                "AXRBC_LADOGA_PIRON5" => new LadogaPiron5(msg),
                "AXRBC_LADOGA_STZ1" => new LadogaSTZ1(msg),
                "AXRBC_LADOGA_MK4" => new LadogaMK4(msg),
                
                _ => throw new InvalidOperationException("Bad tree structure")
            };
        }
    }
}
