/*
 * Holds the zones, parts and outputs of a control panel as read-only lists, each entry identified
 * by its number.
 */
namespace dralaria.driver.risco.module.logic;

public record PartInfo : ObjectInfo;

public record OutputInfo : ObjectInfo;


public class ObjectGraph {

	public IReadOnlyList<ZoneInfo> Zones { get; init; }

	public IReadOnlyList<PartInfo> Parts { get; init; }

	public IReadOnlyList<OutputInfo> Outputs { get; init; }

}
