/*
 * Exposes Entity Framework Core sets for controllers, devices and four link kinds, so callers can
 * depend on this interface instead of a concrete DbContext.
 */
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.elsys.module.service.db;

public interface IElsysContextSet
{
    DbSet<ElsysController> ElsysControllers { get; }
    DbSet<ElsysDevice> ElsysDevices { get; }
    DbSet<ElsysTimeBlockLink> ElsysTimeblockLinks { get; }
    DbSet<ElsysAccessLevelLink> ElsysAccessLevelLinks { get; }
    DbSet<ElsysCardLink> ElsysCardLinks { get; }
    DbSet<ElsysHolidayLink> ElsysHolidayLinks { get; }
}
