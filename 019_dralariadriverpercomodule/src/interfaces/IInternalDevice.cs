/*
 * A node in a device tree with a numeric address, a type string, a settings map and child devices,
 * each of them an IInternalDevice.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace dralaria.driver.perco.module.interfaces
{

   public interface IInternalDevice
   {
      public int Address { get; set; }

      public string DeviceType { [return: NotNull] get; set; }

      public IDictionary<string, object> Settings { [return: NotNull] get; init; }

      public IEnumerable<IInternalDevice> Children { [return: NotNull] get; init; }
   }
}
