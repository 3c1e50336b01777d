/*
 * Writes MIB loader warnings and errors to the driver log, tagged with the MIB name and the line
 * and column of each entry.
 */
using dralaria.driver.snmp.module.consts;
using Microsoft.Extensions.Logging;


namespace dralaria.driver.snmp.module.utils;

internal static class LoggerExtension
{
  internal static void LogEntries(this ILogger logger, IEnumerator<MibbleSharp.MibLoaderLog.LogEntry> entries, string mibName)
  {
    // Consumes the enumerator to its end; entries that are neither a warning nor an error are
    // skipped without logging.
    while (entries.MoveNext())
    {
      var e = entries.Current;
      if(e.IsWarning) logger.LogWarning(Driver.LogId,"Warning: {0}. MIB: {1}. Line: {2}. Column: {3}", e.Message, mibName, e.LineNumber, e.ColumnNumber);
      else if(e.IsError) logger.LogError(Driver.LogId, "Error: {0}. MIB: {1}. Line: {2}. Column: {3}", e.Message, mibName, e.LineNumber, e.ColumnNumber);
    }
  }
}
