using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.zarya.module.api.model;

/// <summary>
/// <para>
/// This model contains information about each controller item.
/// </para>
/// <para>
/// According to the documentation, each line can contain up to 512 items,
/// and therefore up to 512 devices. Controllers are identified by they address
/// so in theory, as we connect to each line separately, a <c>addr</c> field is
/// <i>unique</i> to a given line.
/// </para>
/// <para>
/// As connecting is done at the line level, each instance of this object
/// describes a single controller, and also all the devices that are
/// part of it. This means that the information for input, output
/// and lanterns is handled at the controller level, too.
/// </para>
/// </summary>
public record JController(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("item_type")] int ItemType,
    [property: JsonPropertyName("addr")] int Addr,
    [property: JsonPropertyName("net_status")] int NetStatus,
    [property: JsonPropertyName("faults")] int Faults,
    [property: JsonPropertyName("inputs")] IReadOnlyList<JInput> Inputs,
    [property: JsonPropertyName("outputs")] IReadOnlyList<JOutput> Outputs,
    [property: JsonPropertyName("lanterns")] IReadOnlyList<JLantern> Lanterns
);
