/*
 * Immutable positional record grouping host, credentials, poll period, root Uid and sync Guid,
 * compared by value.
 */
using System;

namespace dralaria.driver.suprema.module.models
{
    public record SupremaConnectionSettings(
                        string Host,
                        string Login,
                        string Password,
                        int PollPeriodMs,
                        string RootUid,
                        Guid SyncGuid);
}
