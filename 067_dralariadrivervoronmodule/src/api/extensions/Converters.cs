/*
 * Maps a parsed ResponseEvent to a VoronEvent, copying the event id, time, RubezhId and zone id
 * field by field.
 */
using dralaria.driver.voron.module.api.models;

using System;

namespace dralaria.driver.voron.module.api.extensions
{
	static class Converters
	{
		internal static VoronEvent Convert(this ResponseEvent responseEvent) =>
			new()
			{
				EventId = responseEvent.EventId,
				EventTime = responseEvent.Time,
				RubezhId = responseEvent.RubezhId,
				ZoneId = responseEvent.ZoneId,
			};
	}
}
