/*
 * Builds a three-layer ring icon from one hex color: a size-15 circle in that color, a size-12
 * white circle, and a size-10 colored core, all placed at point (16,16).
 */
using dralaria.lib.draw.model.primitives;
using System.Drawing;
using System.Globalization;

namespace dralaria.server.ixraren.driver.module.graphic;

public static class Graphic
{
    /// <summary>
    /// The color is read from index 2 as RRGGBB hex, skipping two leading characters, so "0xFF8000"
    /// gives red 255, green 128, blue 0. Strings shorter than eight characters throw. Alpha is
    /// always opaque.
    /// </summary>
    public static Figure[] GetCircle(string color)
    {
        return
        [
            new()
            {
                Type = FigureTypes.Circle,
                Color = Color.FromArgb(
                    int.Parse(color.Substring(2, 2), NumberStyles.HexNumber),
                    int.Parse(color.Substring(4, 2), NumberStyles.HexNumber),
                    int.Parse(color.Substring(6, 2), NumberStyles.HexNumber)
                ),
                Point = new Point(16, 16),
                Size = new Size(15, 15)
            },
            new()
            {
                Type = FigureTypes.Circle,
                Color = Color.White,
                Point = new Point(16, 16),
                Size = new Size(12, 12)
            },
            new()
            {
                Type = FigureTypes.Circle,
                Color = Color.FromArgb(
                    int.Parse(color.Substring(2, 2), NumberStyles.HexNumber),
                    int.Parse(color.Substring(4, 2), NumberStyles.HexNumber),
                    int.Parse(color.Substring(6, 2), NumberStyles.HexNumber)
                ),
                Point = new Point(16, 16),
                Size = new Size(10, 10)
            }
        ];
    }
}
