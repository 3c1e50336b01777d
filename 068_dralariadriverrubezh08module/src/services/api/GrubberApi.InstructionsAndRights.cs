/*
 * Reads a script's instructions from the device and turns each into a config object for the unit
 * tree, and also builds one config per right index. GetInstructionConfigs streams raw instructions
 * from _rubezhApi. For each one it decodes the rs data payload according to its object type and
 * looks up the linked TCO or hardware unit under _root. It then picks a localized command text
 * from _localizer according to the operator. Each instruction's values go into a Config property
 * dictionary, which _mapper turns into a ConfigOut under the given parent. GetRightConfigs makes
 * no device call and maps each supplied index directly.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using dralaria.primitives;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.services.api.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport;
using dralaria.driver.rubezh_08.module.extensions;
using Microsoft.Extensions.Logging;
using dralaria.driver.rubezh_08.module.consts;
using System.Linq;
using static dralaria.driver.rubezh_08.module.transport.Protocol;

namespace dralaria.driver.rubezh_08.module.services.api;

#pragma warning disable CS1591
internal partial class GrubberApi : IGrubberApi
{
    /// <summary>
    /// Yields one successful ConfigOut per instruction read for scriptNumber. The token is
    /// forwarded to the underlying enumeration, so cancelling it stops the device read as well.
    /// </summary>
    public async IAsyncEnumerable<ApiResult<ConfigOut>> GetInstructionConfigs(
        IUnit parent,
        ushort scriptNumber,
        [EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting instructions", nameof(GrubberApi));

        await foreach (var instruction in _rubezhApi.GetInstructionConfigs(scriptNumber, token))
        {
            // A failed read ends the whole sequence: the caller receives a single failed result
            // carrying that read's error, and no later instructions are requested.
            if (!instruction.Success)
            {
                yield return ApiResult<ConfigOut>.CreateFrom(default, instruction);
                yield break;
            }
            
            // The raw numbers are cast to enums without a range check. An operator outside EVENT,
            // CONDITION and ACTION still casts here but later reaches the throwing default branch.
            var objectType = (RubegObjectTypes)instruction.Result.ObjectType;
            var r_op = (Operators)instruction.Result.Operator;

            // Only five object types get a readable payload. Any other type, or a payload that
            // fails to parse, gives an empty string, so a ZONE instruction with an unparsable
            // payload still yields a config, with empty rs_data.
            string rsData = objectType switch
            {
                RubegObjectTypes.RSVARIABLE => instruction.Result.RsDataInstruction.TryParseRsVariable(out var rsVariableStruct)
                    ? rsVariableStruct.ToString()
                    : "",
                RubegObjectTypes.ZONE => instruction.Result.RsDataInstruction.TryParseZoneData(out var zoneDataStruct)
                    ? zoneDataStruct.ToString()
                    : "",
                RubegObjectTypes.USER => instruction.Result.RsDataInstruction.TryParseZoneUserData(out var zoneUserDataStruct)
                    ? zoneUserDataStruct.ToString()
                    : "",
                RubegObjectTypes.RSPROGRAM => instruction.Result.RsDataInstruction.TryParseRsProgram(out var rsProgramDataStruct)
                    ? rsProgramDataStruct.ToString()
                    : "",
                RubegObjectTypes.SYSTEMCLOCK => instruction.Result.RsDataInstruction.TryParseHourMin(out var hourMinDataStruct)
                    ? hourMinDataStruct.ToString()
                    : "",
                _ => ""
            };

            // tco receives the Uid of the matched unit and stays empty when nothing matches.
            // command stays empty only if the localizer returns nothing.
            var tco = "";
            var command = "";
            // The unit tree is scanned again for every instruction, so units added or removed
            // while the sequence runs are seen by later items. _root must be an IxrarenNode<IUnit>,
            // or the cast throws.
            var tcoCollection = ((IxrarenNode<IUnit>)_root).GetNodes().OfType<ITcoUnit>().ToList();
            var suCollection = ((IxrarenNode<IUnit>)_root).GetNodes().OfType<ISuUnit>().ToList();

            // The specific TCO and HARDWARE arms must come before the (operator, _) arms. Placed
            // after them, they would be subsumed and the code would not compile.
            switch ((r_op, objectType))
            {
                // The TCO id is parsed from the payload and matched against each unit's GetTcoId;
                // the first match wins. Its Type, narrowed to a byte, selects the text. If parsing
                // fails or no unit matches, the generic TCOTypes.ANY text is used and no link is
                // recorded.
                case (Operators.EVENT, RubegObjectTypes.TCO):
                {
                    if (instruction.Result.RsDataInstruction.TryParseTcoId(out var tcoId))
                    {
                        var tcoUnit = tcoCollection.FirstOrDefault(t => t.GetTcoId() == tcoId);
                        if (tcoUnit != null)
                        {
                            tco = tcoUnit.Uid;
                            command = _localizer.GetHardwareEventLocalization(instruction.Result.Command, objectType, (TCOTypes)(byte)tcoUnit.Type, RubegHardwareTypes.NOT);
                            break;
                        }
                    }
                    command = _localizer.GetHardwareEventLocalization(instruction.Result.Command, objectType, TCOTypes.ANY, RubegHardwareTypes.NOT);
                    break;
                }
                // The whole parsed hardware id is compared with each SU unit's GetHardwareId. On a
                // match, the hardware type for the text comes from the parsed payload, not from
                // the unit.
                case (Operators.EVENT, RubegObjectTypes.HARDWARE):
                {
                    if (instruction.Result.RsDataInstruction.TryParseHardwareId(out var hardwareStruct))
                    {
                        var hwUnit = suCollection.FirstOrDefault(h => h.GetHardwareId() == hardwareStruct);
                        if (hwUnit != null)
                        {
                            tco = hwUnit.Uid;
                            command = _localizer.GetHardwareEventLocalization(instruction.Result.Command, objectType, TCOTypes.ANY, hardwareStruct.HardwareType);
                            break;
                        }
                    }
                    command = _localizer.GetHardwareEventLocalization(instruction.Result.Command, objectType, TCOTypes.ANY, RubegHardwareTypes.NOT);
                    break;
                }
                // Event instructions on any other object type get generic text with no unit link.
                case (Operators.EVENT, _):
                    command = _localizer.GetHardwareEventLocalization(instruction.Result.Command, objectType, TCOTypes.ANY, RubegHardwareTypes.NOT);
                    break;
                // The condition arms repeat the event lookups but use the condition texts, so the
                // two groups must be kept in step when changed.
                case (Operators.CONDITION, RubegObjectTypes.TCO):
                {
                    if (instruction.Result.RsDataInstruction.TryParseTcoId(out var tcoId))
                    {
                        var tcoUnit = tcoCollection.FirstOrDefault(t => t.GetTcoId() == tcoId);
                        if (tcoUnit != null)
                        {
                            tco = tcoUnit.Uid;
                            command = _localizer.GetHardwareConditionLocalization(
                                instruction.Result.Command, objectType, (TCOTypes)(byte)tcoUnit.Type, RubegHardwareTypes.NOT);
                            break;
                        }
                    }
                    command = _localizer.GetHardwareConditionLocalization(
                        instruction.Result.Command, objectType, TCOTypes.ANY, RubegHardwareTypes.NOT);
                    break;
                }
                case (Operators.CONDITION, RubegObjectTypes.HARDWARE):
                {
                    if (instruction.Result.RsDataInstruction.TryParseHardwareId(out var hardwareStruct))
                    {
                        var hwUnit = suCollection.FirstOrDefault(h => h.GetHardwareId() == hardwareStruct);
                        if (hwUnit != null)
                        {
                            tco = hwUnit.Uid;
                            command = _localizer.GetHardwareConditionLocalization(instruction.Result.Command, objectType, TCOTypes.ANY, hardwareStruct.HardwareType);
                            break;
                        }
                    }
                    command = _localizer.GetHardwareConditionLocalization(instruction.Result.Command, objectType, TCOTypes.ANY, RubegHardwareTypes.NOT);
                    break;
                }
                // Condition instructions on other object types get generic text with no unit link.
                case (Operators.CONDITION, _):
                    command = _localizer.GetHardwareConditionLocalization(instruction.Result.Command, objectType, TCOTypes.ANY, RubegHardwareTypes.NOT);
                    break;
                // The action arms repeat the same lookups with the action texts.
                case (Operators.ACTION, RubegObjectTypes.TCO):
                {
                    if (instruction.Result.RsDataInstruction.TryParseTcoId(out var tcoId))
                    {
                        var tcoUnit = tcoCollection.FirstOrDefault(t => t.GetTcoId() == tcoId);
                        if (tcoUnit != null)
                        {
                            tco = tcoUnit.Uid;
                            // Unlike the event and condition arms, which cast the unit's Type,
                            // this arm takes the TCO type from GetTcoType().
                            command = _localizer.GetHardwareActionLocalization(instruction.Result.Command, objectType, (TCOTypes)tcoUnit.GetTcoType(), RubegHardwareTypes.NOT);
                            break;
                        }
                    }
                    command = _localizer.GetHardwareActionLocalization(instruction.Result.Command, objectType, TCOTypes.ANY, RubegHardwareTypes.NOT);
                    break;
                }
                case (Operators.ACTION, RubegObjectTypes.HARDWARE):
                {
                    if (instruction.Result.RsDataInstruction.TryParseHardwareId(out var hardwareStruct))
                    {
                        var hwUnit = suCollection.FirstOrDefault(h => h.GetHardwareId() == hardwareStruct);
                        if (hwUnit != null)
                        {
                            tco = hwUnit.Uid;
                            command = _localizer.GetHardwareActionLocalization(instruction.Result.Command, objectType, TCOTypes.ANY, hardwareStruct.HardwareType);
                            break;
                        }
                    }
                    command = _localizer.GetHardwareActionLocalization(instruction.Result.Command, objectType, TCOTypes.ANY, RubegHardwareTypes.NOT);
                    break;
                }
                // Action instructions on other object types get generic text with no unit link.
                case (Operators.ACTION, _):
                    command = _localizer.GetHardwareActionLocalization(instruction.Result.Command, objectType, TCOTypes.ANY, RubegHardwareTypes.NOT);
                    break;
                default:
                    // Throwing here ends the enumeration partway through. Results already yielded
                    // stay with the caller, but the remaining instructions are never processed.
                    throw new CoreException("Unknown operator", CoreError.OperatorUnknown);
            }

            // A blank localization, for example a command code the localizer has no entry for, is
            // replaced by the generic unknown_command text.
            if (string.IsNullOrWhiteSpace(command)) command = _localizer["unknown_command"];
            
            // The raw numeric operator, object type and command are stored next to the localized
            // description, so the config keeps both forms. hardware_link is empty whenever no unit
            // matched.
            var properties = new Dictionary<string, object>
            {
                { "operator", instruction.Result.Operator },
                { "invertcondition", instruction.Result.InvertCondition },
                { "instructionmode", instruction.Result.InstructionMode },
                { "r_object_type", instruction.Result.ObjectType },
                { "command", instruction.Result.Command },
                { "command_description", command },
                { "hardware_link", tco ?? "" },
                { "rs_data", rsData },
                { "program", instruction.Result.Program },
                { "number", instruction.Result.Number },
            };

            // Instruction configs get an empty name, while rights get a localized one.
            var config = new Config(string.Empty, "AX_RUBEZH_08_INSTRUCTION", properties);
            // The parent is passed with the config so that the mapper can attach the result under
            // that unit.
            var result = _mapper.Map<ConfigOut>(new ConfigIn(parent, config));
            yield return new ApiResult<ConfigOut>(true, result);
        }
    }
    
    /// <summary>
    /// Yields one successful result for each index, in the order given. Duplicate indexes produce
    /// duplicate configs, and an empty sequence yields nothing.
    /// </summary>
    public async IAsyncEnumerable<ApiResult<ConfigOut>> GetRightConfigs(
        IUnit parent,
        IEnumerable<int> indexes,
        [EnumeratorCancellation]
        CancellationToken token)
    {
        
        _logger.LogDebug(Driver.LogId, "[{0}] Getting rights", nameof(GrubberApi));
        
        foreach(var index in indexes)
        {
            var properties = new Dictionary<string, object>
            {
                ["number"] = index
            };

            // Every right shares the same localized name, so they differ only in their number
            // property, which holds the index.
            var config = new Config(_localizer.GetUnitLocalization("AX_RUBEZH_08_RIGHT"), "AX_RUBEZH_08_RIGHT", properties);
            var result = _mapper.Map<ConfigOut>(new ConfigIn(parent, config));
            yield return new ApiResult<ConfigOut>(true, result);
        }
    }
}
#pragma warning restore CS1591
