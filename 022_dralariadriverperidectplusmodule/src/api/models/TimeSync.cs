/*
 * Value record of current time, last sync time, sync source and NTP settings.
 */
using System;

namespace dralaria.driver.peridect_plus.module.api.models;

public record struct TimeSync(DateTime Time, DateTime LastSyncTime, byte SyncSource, bool NtpEnabled, string NtpServer);
