/*
 * Contract for SSDP discovery: one search returns raw responses with the sender's address, the
 * other returns parsed device descriptions.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivimex.SSDP
{
    public interface ISsdpClient
    {
        Task<IList<SsdpSearchResult>> SearchAsync(string searchTarget, TimeSpan? timeout = default);
        Task<IList<SsdpDeviceSearchResult>> SearchDevicesAsync(string searchTarget, TimeSpan? timeout = default);
    }
}
