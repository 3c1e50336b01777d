/*
 * Nests value records: a branch holds RubezhZone entries, each listing AlarmConfiguration type and
 * name pairs.
 */
using System;

namespace dralaria.driver.voron.module.api.models;

internal record struct InternalConfiguration(int BranchId, string BranchName, RubezhZone[] RubezhZones)
{
}


internal record struct RubezhZone(int Address, string Name, AlarmConfiguration[] Alarms);

internal record struct AlarmConfiguration(int Type, string Name);
