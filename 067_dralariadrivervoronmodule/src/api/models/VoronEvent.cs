/*
 * Holds one event: RubezhId, zone, event identifier and when it occurred.
 */
using System;

namespace dralaria.driver.voron.module.api.models
{
    public record struct VoronEvent(int RubezhId, int ZoneId, int EventId, DateTime EventTime);

}
