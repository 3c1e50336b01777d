/*
 * Builds a controller unit from a root device and adds one child unit for each child device. It
 * uses an injected factory for units and settings and an injected generator for child IDs.
 */
using dralaria.driver.ixdalin.module.devices;
using AutoMapper;

namespace dralaria.driver.ixdalin.module.map
{


	public class RootDeviceConverter : ITypeConverter<RootDevice, primitives.poco.interfaces.IUnit>
	{
		private readonly primitives.service.interfaces.IUidGenerator<primitives.poco.interfaces.IUnit> _uidGenerator;
		private readonly primitives.service.interfaces.IFactory _unitFactory;

		public RootDeviceConverter(primitives.service.interfaces.IUidGenerator<primitives.poco.interfaces.IUnit> uidGenerator, primitives.service.interfaces.IFactory unitFactory)
		{
			_uidGenerator = uidGenerator;
			_unitFactory = unitFactory;
		}
		public primitives.poco.interfaces.IUnit Convert(RootDevice source, primitives.poco.interfaces.IUnit destination, ResolutionContext context)
		{
			var parent = _unitFactory.CreateUnit(source.Uid, source.DeviceType, "Ixdalin FaceID", primitives.consts.UnitType.Controller, _unitFactory.CreateSettings<object>(source.Settings));
			foreach (var child in source.Childs)
			{
				// Each child's ID comes from the root Uid, the child's type name in upper case and
				// the parent unit, and that upper-case name is also passed as the child's type.
				parent.AddChild(_unitFactory.CreateUnit("IXDALIN_SYSTEM", _uidGenerator.CreateId(source.Uid, child.Type.ToString().ToUpper(), parent), child.ChildName, child.Type.ToString().ToUpper(), _unitFactory.CreateSettings<object>(child.Settings)));
			}

			return parent;
		}
	}

}
