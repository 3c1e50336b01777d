/*
 * Flag set of effects applied after drawing; Blur blurs the image.
 */
namespace dralaria.lib.draw.model;

[Flags]
public enum EffectTypes
{
    None = 0,
    Blur = 1
}
