/*
 * Repository contract for links that tie a string inner id to an int outer id. Every link is
 * scoped to a controller Guid and, in most calls, a device id. A link can be read or deleted from
 * either side, and the list overloads delete many at once. NextOuterId returns an int for a given
 * device.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.elsys.module.service.db;

public interface IElsysLinkRepository<T>
    where T : ElsysLink
{
    /// <summary>
    /// These overloads differ only in the id type: a string argument matches on inner id and an int
    /// matches on outer id.
    /// </summary>
    ValueTask<T> GetLink(Guid controllerId, int deviceId, string innerId, CancellationToken token);
    ValueTask<T> GetLink(Guid controllerId, int deviceId, int outerId, CancellationToken token);
    ValueTask<T> UpdateLink(Guid controllerId, int deviceId, T link, CancellationToken token);

    ValueTask<bool> DeleteLink(Guid controllerId, int deviceId, string innerId, CancellationToken token);
    ValueTask<int> DeleteLinks(Guid controllerId, int deviceId, List<string> innerIds, CancellationToken token);

    ValueTask<bool> DeleteLink(Guid controllerId, int deviceId, int outerId, CancellationToken token);
    ValueTask<int> DeleteLinks(Guid controllerId, int deviceId, List<int> outerIds, CancellationToken token);

    /// <summary>
    /// Removes a single outer id across several devices of one controller.
    /// </summary>
    ValueTask<int> DeleteLinks(Guid controllerId, List<int> deviceIds, int outerId, CancellationToken token);

    ValueTask<int> DeleteAllLinks(Guid controllerId, int deviceId, CancellationToken token);
    ValueTask<int> DeleteAllLinks(Guid controllerId, List<int> deviceIds, CancellationToken token);
    ValueTask<int> NextOuterId(Guid controllerId, int deviceId, CancellationToken token);
}

/// <summary>
/// Fixes the inner id to string and the outer id to int.
/// </summary>
public interface IElsysLink : IContextLink<string, int>;

/// <summary>
/// Each link kind gets its own named interface with T bound to that link class.
/// </summary>
public interface IElsysTimeblockLinkRepository : IElsysLinkRepository<ElsysTimeBlockLink>;

public interface IElsysAccessLevelLinkRepository : IElsysLinkRepository<ElsysAccessLevelLink>;

public interface IElsysCardLinkRepository : IElsysLinkRepository<ElsysCardLink>;

public interface IElsysHolidayLinkRepository : IElsysLinkRepository<ElsysHolidayLink>;
