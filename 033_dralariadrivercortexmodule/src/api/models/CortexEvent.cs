using dralaria.driver.cortex.module.consts;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.cortex.module.api.models;

public interface ICortexEvent;

/// <summary>
/// Event value raised when the link drops.
/// </summary>
public record struct CortexDisconnected() : ICortexEvent;

/// <summary>
/// A panel event: the object, zone and partition it comes from and its event code.
/// </summary>
public record CortexEvent(int ObjNumber, int ZoneNumber, string EventCode, int Part) : ICortexEvent
{
   public string GetText(IStringLocalizer localizer)
   {
      return $"{localizer[Constants.SHORT_OBJECT]} {ObjNumber}, {localizer[Constants.SHORT_ZONE]} {ZoneNumber}, {localizer[Constants.SHORT_EVENT]} {EventCode}";
   }
}
