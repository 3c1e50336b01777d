/*
 * AutoMapper converter that turns a ModbusConfig tree into parent-child unit pairs, starting from
 * a root unit taken from the mapping context's "root" item. FillChildren walks the children
 * depth-first, building one unit per entry through CreateUnit. It yields each child's descendant
 * pairs before the pair linking that child to its parent. Convert passes on only the pairs whose
 * parent has type Root.
 */
using AutoMapper;

using dralaria.driver.modbus.module.api.models;
using dralaria.primitives;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using dralaria.primitives.server.exceptions;


namespace dralaria.driver.modbus.module.map;

internal sealed class ModbusConfigConverter(IUidGenerator<IUnit> uidGenerator, IFactory unitFactory)
	: ITypeConverter<ModbusConfig, IEnumerable<ConfigNode>>
{
	private readonly IUidGenerator<IUnit> _uidGenerator = uidGenerator;
	private readonly IFactory _unitFactory = unitFactory;


	public IEnumerable<ConfigNode> Convert(ModbusConfig source, IEnumerable<ConfigNode> destination, ResolutionContext context)
	{
		// Convert is an iterator, so a missing or non-IUnit "root" item throws CoreException only
		// once enumeration starts.
		if (context.Items.TryGetValue("root", out object? root) && root is IUnit rootUnit)
		{
			foreach (var node in FillChildren(rootUnit, source))
			{
				if (node.Parent.Type is UnitType.Root)
					yield return node;
			}
		}
		else throw new CoreException("Root is required", CoreError.REQUIRED);
	}

	IUnit CreateUnit(IUnit unit, ModbusConfig config)
	{
		var uid = _uidGenerator.CreateId(unit.Uid, config.InternalType, unit);

		var settings = _unitFactory.CreateSettings<object>(config.Settings);

		var u = _unitFactory.CreateUnit("AX_MODBUS_ROOT", uid, config.Name, config.InternalType,
			settings);

		return u;
	}

	/// <summary>
	/// With a root holding child A and A holding child B, this yields (A, B) first, then (root, A).
	/// </summary>
	IEnumerable<ConfigNode> FillChildren(IUnit unit, ModbusConfig config)
	{
		foreach (var c in config.Children)
		{
			var child = CreateUnit(unit, c);

			foreach (var by in FillChildren(child, c))
			{
				yield return by;
			}

			var node = new ConfigNode(unit, child);
			yield return node;
		}
	}
}
