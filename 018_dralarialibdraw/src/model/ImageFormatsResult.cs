/*
 * Output encodings that converters map to ImageMagick formats, with WebP as fallback.
 */
namespace dralaria.lib.draw.model;

public enum ImageFormatsResult
{
    Jpg = 0,
    Webp = 1,
    Png = 2
}
