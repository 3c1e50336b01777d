/*
 * Converts access levels to and from descriptors, mapping each access point with its timezone and
 * moving the external_id and dralaria_source params into dedicated descriptor fields and back. The
 * reverse direction returns Level.Everywhere for the all-ones Uid instead of building a level.
 */
using Ixraren.Am;
using AutoMapper;
using dralaria.boilerplate.data.model;
using dralaria.lib.am.client.module.access_manager.extensions;
using Google.Protobuf.WellKnownTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;

namespace dralaria.lib.am.client.module.access_manager.mapper.converters
{
	public partial class LevelConverter : ITypeConverter<Level, AccessLevelDescriptor>,
		ITypeConverter<AccessLevelDescriptor, Level>
	{
		/// <summary>
		/// Compared against descriptor Ids; a match ignores every other field of the descriptor.
		/// </summary>
		private const string _alwaysUid = "ffffffff-ffff-ffff-ffff-ffffffffffff";

        public AccessLevelDescriptor Convert(Level source, AccessLevelDescriptor destination, ResolutionContext context)
        {
			HashSet<string> _specialParams = ["external_id", "dralaria_source"];

			var descriptor = new AccessLevelDescriptor
            {
                Id = source.Uid,
                Name = source.Name,
                ExternalId = source.AdditionalParams.TryGetValue("external_id", out var extId) ? extId?.ToString() ?? string.Empty : string.Empty
            };

            // Each access point descriptor carries the Uid of the level that owns it. Its timezone
            // goes through whichever converter is registered for TimezoneDescriptor.
            descriptor.AccessPoints.Add(source.AccessPoints.Select(ap => new AccessPointDescriptor()
            {
                UnitUid = ap.Uid,
                Name = ap.Name,
                AccessLevelId = source.Uid,
                Timezone = context.Mapper.Map<TimezoneDescriptor>(ap.Timezone)
            }));

            var extendedParams = source.AdditionalParams.ExceptBy(_specialParams, kvp => kvp.Key)
                .Select(kvp => kvp.Key.GetAdditionalParamFromValueDescriptor(kvp.Value));
            descriptor.ExtendedParams.Add(extendedParams);

			if (source.AdditionalParams.TryGetValue("dralaria_source", out var sourceoflevel))
                descriptor.Source = sourceoflevel?.ToString() ?? string.Empty;
          
            return descriptor;
        }

        public Level Convert(AccessLevelDescriptor source, Level destination, ResolutionContext context)
        {
            // The access manager's all-time level is the drivers' Everywhere level.
            if (source.Id == _alwaysUid)
                return Level.Everywhere;

            // Here extended params are keyed by PropertySchemaId. A duplicate key makes
            // ToDictionary throw, and the external_id assignment after it overwrites any param
            // with that key.
            var additionalParams = source.ExtendedParams.ToDictionary(p => p.PropertySchemaId, PropertyDescriptorHelper.GetExtentedParamValue);
            additionalParams["external_id"] = source.ExternalId;
            if (!string.IsNullOrEmpty(source.Source))
                additionalParams["dralaria_source"] = source.Source;

            // The level number is passed as 0, and the access point descriptors are mapped back to
            // AccessPoint models.
            return FactoryExtension.CreateLevel(source.Id, 0, source.Name,
                source.AccessPoints.Select(ap => context.Mapper.Map<AccessPoint>(ap)).ToArray(), additionalParams);
        }
    }
}
