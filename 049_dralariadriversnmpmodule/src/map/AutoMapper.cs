/*
 * Builds trees of units from nested configuration nodes for AutoMapper, using ConfigConverter for
 * both the single-result and the sequence mapping of ConfigIn. Each unit is created before its
 * children, so their ids can be derived from its Uid. The recursive walk yields children before
 * their parent. The single mapping attaches every descendant and returns only the top unit. The
 * sequence mapping attaches descendants while it is enumerated and yields only the entries whose
 * parent is the source's parent.
 */
using System.Collections.Generic;
using AutoMapper;
using dralaria.driver.snmp.module.api.models;
using dralaria.driver.snmp.module.consts;
using dralaria.driver.snmp.module.utils;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.snmp.module.map
{
    internal class ConfigConverter: 
        ITypeConverter<ConfigIn, IEnumerable<ConfigOut>>,
        ITypeConverter<ConfigIn, ConfigOut>
    {
        private readonly IFactory unitFactory;
        private readonly IUidGenerator<IUnit> uidGenerator;
        private readonly IStringLocalizer<ConfigConverter> localizer;

        public ConfigConverter(
            IFactory unitFactory,
            IUidGenerator<IUnit> uidGenerator,
            IStringLocalizer<ConfigConverter> localizer)
        {
            this.unitFactory = unitFactory;
            this.uidGenerator = uidGenerator;
            this.localizer = localizer;
        }

        public ConfigOut Convert(ConfigIn source, ConfigOut destination, ResolutionContext context)
        {
            // Destination and context are ignored, and a new ConfigOut is built each time.
            return createNode(source.Parent, source.Config);
        }

        public IEnumerable<ConfigOut> Convert(ConfigIn source, IEnumerable<ConfigOut> destination, ResolutionContext context)
        {
            // The walk is post-order, so when a unit is yielded or attached, its own children are
            // already attached to it. Nothing is created until the caller enumerates the result.
            foreach (var item in createNodes(source.Parent, source.Config))
            {
                // Entries are told apart by Uid. A match marks the top unit, which is handed back
                // unattached; every other unit is added to its own parent.
                if (item.Parent.Uid == source.Parent.Uid)
                {
                    yield return item;
                    continue;
                }
                
                item.Parent.AddChild(item.Unit);
            }
        }

        private IUnit createUnit(IUnit parent, ConfigNode config)
        {
            var settings = unitFactory.CreateSettings(config.Settings);
            // The id depends on the parent's Uid, so the parent must exist before any child is
            // created.
            var id = uidGenerator.CreateId(parent.Uid, config.InternalType, parent);
            
            string name = config.Name;
            // A null or empty name falls back to a localized name chosen by InternalType.
            if (string.IsNullOrEmpty(name))
            {
                name = localizer.GetUnitLocalization(config.InternalType); 
            }
            
            // Every unit gets the same first argument, whatever its configuration.
            return unitFactory.CreateUnit(
                "AX_SNMP_AGENT",
                id,
                name,
                config.InternalType,
                settings);
        }

        private IEnumerable<ConfigOut> createNodes(IUnit parent, ConfigNode config)
        {
            var unit = createUnit(parent, config);
            foreach (var child in config.Children)
            {
                foreach (var grandchild in createNodes(unit, child))
                {
                    yield return grandchild;
                }
            }

            // The node comes after all of its descendants, paired with the parent it belongs
            // under.
            yield return new ConfigOut(parent, unit);
        }
        
        private ConfigOut createNode(IUnit parent, ConfigNode config)
        {
            var unit = createUnit(parent, config);
            foreach (var child in config.Children)
            {
                foreach (var grandchild in createNodes(unit, child))
                {
                    // Each descendant is attached as it is yielded, including the direct children
                    // of unit. The returned top unit is left for the caller to attach.
                    grandchild.Parent.AddChild(grandchild.Unit);
                }
            }

            return new ConfigOut(parent, unit);
        }
    }
    
    internal class SnmpProfile: Profile
    {
        public SnmpProfile()
        {
            // Both mappings share one converter class, which implements each ITypeConverter
            // interface.
            CreateMap<ConfigIn, ConfigOut>().ConvertUsing<ConfigConverter>();
            CreateMap<ConfigIn, IEnumerable<ConfigOut>>().ConvertUsing<ConfigConverter>();
        }
    }
}
