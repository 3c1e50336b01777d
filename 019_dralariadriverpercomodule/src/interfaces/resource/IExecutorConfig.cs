/*
 * Read-only settings for one executor, namely a byte address and timing values, integer mode and
 * option values, and its reader bindings from GetReaderBinds.
 */
namespace dralaria.driver.perco.module.interfaces.resource;
public interface IExecutorConfig
{
   byte Address { get; }

   byte TimeUnlock { get; }

   byte HeldExecutor { get; }

   int StateContact { get; }

   int StateClosed { get; }

   int NormalizeOut { get; }

   int OutputMode { get; }

   int UsePreaccess { get; }

   int AntiPass { get; }

   int Direction { get; }

   int FireAlarmReact { get; }

   int CommisionTime { get; }

   int ImpulseTime { get; }

   ReaderBinds[] GetReaderBinds();
}
