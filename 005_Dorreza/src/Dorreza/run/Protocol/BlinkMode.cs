/*
 * Blink setting for the device, passed to Command.Create; each value's Display attribute takes its
 * description from Resources.
 */
using Dorreza.run.Properties;

namespace Dorreza.run.Protocol;

using System.ComponentModel.DataAnnotations;

internal enum BlinkMode
{
    [Display(Description = nameof(Resources.ModeOff), ResourceType = typeof(Resources))]
    Disabled,
    [Display(Description = nameof(Resources.ModeLight), ResourceType = typeof(Resources))]
    Light,
    [Display(Description = nameof(Resources.ModeLightSound), ResourceType = typeof(Resources))]
    LightSound
};
