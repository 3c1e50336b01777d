/*
 * One shape to draw: its kind, fill color, position and size.
 */
using System.Drawing;

namespace dralaria.lib.draw.model.primitives;

public record struct Figure(FigureTypes Type, Color Color, Point Point, Size Size);
