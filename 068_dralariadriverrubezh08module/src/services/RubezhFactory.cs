/*
 * Turns a node type string from the device tree into a concrete unit object for this driver.
 * CreateUnit first builds a StatesContainer for the node through getStateContainer, then picks a
 * unit class and a UnitType category with one switch over the same string. The two switches must
 * stay in step: a type that the unit switch knows but the rule table lacks still gets a unit, but
 * its container holds the fallback rule and a warning is logged. A type that neither switch knows
 * fails with CoreException.
 */
namespace dralaria.driver.rubezh_08.module.services;

using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.units;
using dralaria.lib.driver.abstraction;
using dralaria.lib.driver.states;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;

using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

/// <summary>
///     Driver factory
/// </summary>
internal class RubezhFactory: UnitFactory<RubezhFactory>
{
    /// <inheritdoc/>
    public override string Brand => "Rubezh";

    /// <inheritdoc/>
    public override string Model => "08";

    /// <inheritdoc/>
    public override string Version => "1.0.0";

    /// <inheritdoc/>
    public override string ServiceOwner => "AX_RUBEZH_08_ROOT";

    /// <summary>
    ///     Constructor
    /// </summary>
    /// <param name="logger">Logger</param>
    /// <param name="stringLocalizer">String localizer</param>
    public RubezhFactory(
        ILogger<RubezhFactory> logger,
        IStringLocalizer<RubezhFactory> stringLocalizer
    ): base(logger, stringLocalizer) { }

    /// <inheritdoc/>
    public override IUnit CreateUnit(
        string uid,
        string internalType,
        string name,
        ISettings settings
    )
    {
        // The container is built before the switch, for every type. So an unknown type first logs
        // the "Unknown state container" warning and only then reaches the default branch and
        // throws. The root type has no entry in the rule table, so each root creation also logs
        // that warning and builds a container with [["UNKNOWN"]]. That container is never passed
        // to the root unit.
        StatesContainer stateContainer = getStateContainer(uid, internalType, Logger);
        // C# string switches compare exactly, by ordinal and case-sensitive. "AX_RUBEZH_08_ZONE"
        // matches here, but "ax_rubezh_08_zone" or a value with trailing spaces goes to the
        // default branch. Each case returns at once, so no case falls through.
        switch (internalType) {
            // The root node is the only unit built without a state container, and the only one
            // tagged UnitType.DriverRoot. Its type string is the same value that ServiceOwner
            // returns.
            case "AX_RUBEZH_08_ROOT": return new IxrarenUnit(
                uid,
                internalType,
                name,
                UnitType.DriverRoot,
                settings
            );
             // Groups are tagged as areas. In getStateContainer their rule is the single group
             // [["OBTAINED"]].
             case "AX_RUBEZH_08_GROUP": return new GroupUnit(uid,
                 internalType,
                 name,
                 UnitType.Area,
                 settings,
                 stateContainer
             );
             // Right nodes are tagged as Alarm, like BCP_AP and TCO_AP further down, and they
             // share the one-state OBTAINED rule.
             case "AX_RUBEZH_08_RIGHT": return new RightUnit(uid,
                 internalType,
                 name,
                 UnitType.Alarm,
                 settings,
                 stateContainer
             );
             // Zones are the only type tagged UnitType.Zone. They are also the only type whose
             // rule holds more than one state: a single group of twelve, from UNKNOWN through
             // NOT_READY.
             case "AX_RUBEZH_08_ZONE": return new ZoneUnit(uid,
                 internalType,
                 name,
                 UnitType.Zone,
                 settings,
                 stateContainer
             );
             // WORD, SCRIPT and INSTRUCTION all carry UnitType.NONE. They get a container with the
             // OBTAINED rule even though they have no device category.
             case "AX_RUBEZH_08_WORD": return new WordUnit(uid,
                 internalType,
                 name,
                 UnitType.NONE,
                 settings,
                 stateContainer
             );
             case "AX_RUBEZH_08_SCRIPT": return new ScriptUnit(uid,
                 internalType,
                 name,
                 UnitType.NONE,
                 settings,
                 stateContainer
             );
             case "AX_RUBEZH_08_INSTRUCTION": return new InstructionUnit(uid,
                 internalType,
                 name,
                 UnitType.NONE,
                 settings,
                 stateContainer
             );
             // BCP_AP is tagged Alarm, and its rule table entry is [["OBTAINED"]].
             case "AX_RUBEZH_08_BCP_AP": return new BcpApUnit(uid,
                 internalType,
                 name,
                 UnitType.Alarm,
                 settings,
                 stateContainer
             );
             // BCP_TRAIN has no entry in the rule table. Creating it logs the unknown-container
             // warning, and its container falls back to [["UNKNOWN"]].
             case "AX_RUBEZH_08_BCP_TRAIN": return new TrainUnit(uid,
                 internalType,
                 name,
                 UnitType.Sensor,
                 settings,
                 stateContainer
             );
             // BCP_ANL_TRAIN, like BCP_TRAIN, is tagged Sensor and is missing from the rule table.
             // It also ends up with the [["UNKNOWN"]] fallback and a logged warning.
             case "AX_RUBEZH_08_BCP_ANL_TRAIN": return new TrainAnalogUnit(uid,
                 internalType,
                 name,
                 UnitType.Sensor,
                 settings,
                 stateContainer
             );
             // Every TCO type maps to an empty rule [] in getStateContainer, not to null. These
             // units get a container with no state groups and no warning is logged.
             case "AX_RUBEZH_08_TCO_ALARM": return new TcoAlarmUnit(uid,
                 internalType,
                 name,
                 UnitType.Trouble,
                 settings,
                 stateContainer
             );
             // TCO_AP is the only TCO type tagged Alarm. The other eight TCO types are tagged
             // Trouble.
             case "AX_RUBEZH_08_TCO_AP": return new TcoApUnit(uid,
                 internalType,
                 name,
                 UnitType.Alarm,
                 settings,
                 stateContainer
             );
             // From here to TCO_TERMINAL, each case differs only in the unit class. All are tagged
             // Trouble and share the empty TCO rule.
             case "AX_RUBEZH_08_TCO_ASPT": return new TcoAsptUnit(uid,
                 internalType,
                 name,
                 UnitType.Trouble,
                 settings,
                 stateContainer
             );
             case "AX_RUBEZH_08_TCO_ED": return new TcoEdUnit(uid,
                 internalType,
                 name,
                 UnitType.Trouble,
                 settings,
                 stateContainer
             );
             case "AX_RUBEZH_08_TCO_FIRE": return new TcoFireUnit(uid,
                 internalType,
                 name,
                 UnitType.Trouble,
                 settings,
                 stateContainer
             );
             case "AX_RUBEZH_08_TCO_PANIC": return new TcoPanicUnit(uid,
                 internalType,
                 name,
                 UnitType.Trouble,
                 settings,
                 stateContainer
             );
             case "AX_RUBEZH_08_TCO_SLUICE": return new TcoSluiceUnit(uid,
                 internalType,
                 name,
                 UnitType.Trouble,
                 settings,
                 stateContainer
             );
             case "AX_RUBEZH_08_TCO_TECHNO": return new TcoTechnoUnit(uid,
                 internalType,
                 name,
                 UnitType.Trouble,
                 settings,
                 stateContainer
             );
             case "AX_RUBEZH_08_TCO_TERMINAL": return new TcoTerminalUnit(uid,
                 internalType,
                 name,
                 UnitType.Trouble,
                 settings,
                 stateContainer
             );
            // Every SU case from here to the end of the switch is tagged Trouble. Each one has its
            // own [["OBTAINED"]] entry in the rule table.
            case "AX_RUBEZH_08_SU_BCP": return new SuBcpUnit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_BRA03": return new SuBra03Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_SK01": return new SuSk01Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            // Because matching is exact, this NCTRAIN01 case does not catch
            // "AX_RUBEZH_08_SU_NCTRAIN01_16", which has its own case further down.
            case "AX_RUBEZH_08_SU_NCTRAIN01": return new SuNcTrain01Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_UPS07": return new SuUps07Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_CRD02": return new SuCrd02Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_NCLB01": return new SuNclb01Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_NCED01": return new SuNced01Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_NCTRAIN02": return new SuNcTrain02Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_NCCRD01": return new SuNccrd01Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            // CRD02K is a separate string from CRD02 above. Each maps to its own unit class, and
            // neither matches the other.
            case "AX_RUBEZH_08_SU_CRD02K": return new SuCrd02KUnit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_PUO02": return new SuPuo02Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_PU02": return new SuPu02Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_BIS01": return new SuBis01Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_NCTRAIN03": return new SuNcTrain03Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_NCTRAIN04": return new SuNcTrain04Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_SKAU01": return new SuSkau01Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_SKUSK01R": return new SuSkusk01RUnit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_PU03": return new SuPu03Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_BOS250": return new SuBos250Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_MICROS102": return new SuMicros102Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_PPO01": return new SuPpo01Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_SKUP01": return new SuSkup01Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_PPD01": return new SuPpd01Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_SKAS01": return new SuSkas01Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_NCED02": return new SuNced02Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_SKVA01": return new SuSkva01Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_R020": return new SuR020Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_DKTP": return new SuDktpUnit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_PUO03": return new SuPuo03Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_SKU01": return new SuSku01Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_SKASH": return new SuSkashUnit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_PPKPRUBICON": return new SuPpkpRubiconUnit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_BIU": return new SuBiuUnit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_KA2RUBICON": return new SuKa2RubiconUnit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_SKKB": return new SuSkkbUnit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_MBPSD01": return new SuMbpsd01Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_MBPKR03": return new SuMbpkr03Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_MBPDU01": return new SuMbpdu01Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_KD2RUBICON": return new SuKd2RubiconUnit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_SKPI01": return new SuSkpi01Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_KA1RUBICONMICRO": return new SuKa1RubiconMicroUnit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_KA2RUBICONMINI": return new SuKa2RubiconMiniUnit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_CONTACTID": return new SuContactIdUnit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_KRLADOGA": return new SuKrladogaUnit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            // PUO03R and PUO03 are different strings. Adding or dropping the trailing R selects a
            // different unit class.
            case "AX_RUBEZH_08_SU_PUO03R": return new SuPuo03RUnit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_TENZOM": return new SuTenzomUnit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_KA1ADAPTER": return new SuKa1AdapterUnit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_NEVOD": return new SuNevodUnit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_UPS08": return new SuUps08Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_KA2": return new SuKa2Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_SKAU03": return new SuSkau03Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_KA3": return new SuKa3Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_ATBI01": return new SuAtbi01Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_BREX": return new SuBrexUnit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_NCED06": return new SuNced06Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_OMEGAPRISMA": return new SuOmegaPrismaUnit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_OMEGAIMPULS": return new SuOmegaImpulsUnit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_SKAS06": return new SuSkas06Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            // This string contains the whole NCTRAIN01 string as a prefix. The exact switch still
            // keeps the two apart, so renaming either one needs matching edits in both switches.
            case "AX_RUBEZH_08_SU_NCTRAIN01_16": return new SuNcTrain01_16Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_IDPKR01D": return new SuIdpkr01DUnit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_BIS02": return new SuBis02Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_MICROS101": return new SuMicros101Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            // SKAS06MODULE and SKAS06 are separate cases. Each needs its own entry here and in the
            // rule table.
            case "AX_RUBEZH_08_SU_SKAS06MODULE": return new SuSkas06ModuleUnit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            case "AX_RUBEZH_08_SU_MBPSF04": return new SuMbpsf04Unit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            // A new SU type needs a case here, placed before the default branch, and an
            // [["OBTAINED"]] entry in getStateContainer. Without the rule entry, the unit is built
            // with the [["UNKNOWN"]] fallback and a warning.
            case "AX_RUBEZH_08_SU_SHKU": return new SuShkuUnit(uid,
                internalType,
                name,
                UnitType.Trouble,
                settings,
                stateContainer
            );
            // By this point getStateContainer has already logged a warning for the unknown type.
            // The caller then gets CoreException with FailBadTreeStructure, and no unit is built.
            default: throw new CoreException("Bad tree structure", primitives.CoreError.FailBadTreeStructure);
        }
    }

    #region helper functions

    /// <summary>
    /// Looks up the state rule for a node type and wraps it in a StatesContainer for that uid. It
    /// has no side effects beyond the warning it logs when the type is not in the table.
    /// </summary>
    private static StatesContainer getStateContainer(
        string uid,
        string internalType,
        ILogger logger
    )
    {
        // Each rule is an array of state groups, where each inner array is one group of state
        // names. A null result means the type is not listed. An empty array [] means the type is
        // listed with no groups. The caller treats these two cases differently. ROOT, BCP_TRAIN
        // and BCP_ANL_TRAIN are absent, so they fall to the _ => null arm.
        string[][]? rule = internalType switch
        {
            "AX_RUBEZH_08_GROUP" => [["OBTAINED"]],
            "AX_RUBEZH_08_RIGHT" => [["OBTAINED"]],
            "AX_RUBEZH_08_WORD" => [["OBTAINED"]],
            "AX_RUBEZH_08_SCRIPT" => [["OBTAINED"]],
            "AX_RUBEZH_08_INSTRUCTION" => [["OBTAINED"]],
            "AX_RUBEZH_08_ZONE" => [["UNKNOWN", "DETACHED", "LOSTED", "TROUBLED", "ATTENTIONED", "FIRED", "NORM", "ALARMED", "ARMED", "DISARMED", "READY", "NOT_READY"]],
            "AX_RUBEZH_08_BCP_AP" => [["OBTAINED"]],
            "AX_RUBEZH_08_TCO_ALARM" => [],
            "AX_RUBEZH_08_TCO_AP" => [],
            "AX_RUBEZH_08_TCO_ASPT" => [],
            "AX_RUBEZH_08_TCO_ED" => [],
            "AX_RUBEZH_08_TCO_FIRE" => [],
            "AX_RUBEZH_08_TCO_PANIC" => [],
            "AX_RUBEZH_08_TCO_SLUICE" => [],
            "AX_RUBEZH_08_TCO_TECHNO" => [],
            "AX_RUBEZH_08_TCO_TERMINAL" => [],
            "AX_RUBEZH_08_SU_BCP" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_BRA03" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_SK01" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_NCTRAIN01" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_UPS07" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_CRD02" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_NCLB01" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_NCED01" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_NCTRAIN02" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_NCCRD01" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_CRD02K" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_PUO02" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_PU02" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_BIS01" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_NCTRAIN03" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_NCTRAIN04" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_SKAU01" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_SKUSK01R" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_PU03" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_BOS250" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_MICROS102" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_PPO01" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_SKUP01" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_PPD01" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_SKAS01" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_NCED02" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_SKVA01" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_R020" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_DKTP" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_PUO03" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_SKU01" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_SKASH" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_PPKPRUBICON" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_BIU" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_KA2RUBICON" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_SKKB" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_MBPSD01" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_MBPKR03" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_MBPDU01" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_KD2RUBICON" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_SKPI01" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_KA1RUBICONMICRO" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_KA2RUBICONMINI" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_CONTACTID" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_KRLADOGA" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_PUO03R" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_TENZOM" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_KA1ADAPTER" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_NEVOD" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_UPS08" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_KA2" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_SKAU03" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_KA3" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_ATBI01" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_BREX" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_NCED06" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_OMEGAPRISMA" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_OMEGAIMPULS" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_SKAS06" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_NCTRAIN01_16" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_IDPKR01D"=> [["OBTAINED"]],
            "AX_RUBEZH_08_SU_BIS02" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_MICROS101" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_SKAS06MODULE" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_MBPSF04" => [["OBTAINED"]],
            "AX_RUBEZH_08_SU_SHKU" => [["OBTAINED"]],
            _ => null
        };

        // Only null reaches this branch. The empty TCO rules pass through without a warning.
        if (rule == null) {
            // The message names the factory and the unmatched internalType, so the log shows which
            // tree node type is missing from the table.
            logger.LogWarning(
                Driver.LogId,
                "[{0}] Unknown state container for the type. Type: {1}",
                "RubezhFactory",
                internalType
            );
            // The fallback is one group holding only UNKNOWN. For example, creating a BCP_TRAIN
            // node gives a StatesContainer whose rule is [["UNKNOWN"]].
            rule = [["UNKNOWN"]];
        }

        // A new container is built on each call. Two calls with the same uid do not share a
        // container.
        return new StatesContainer(uid, rule);
    }

    #endregion
}
