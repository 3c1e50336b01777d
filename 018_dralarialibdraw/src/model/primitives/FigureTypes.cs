/*
 * Shape kinds: Circle draws as an ellipse, Square as a rectangle.
 */
namespace dralaria.lib.draw.model.primitives;

public enum FigureTypes
{
    Circle = 0,
    Square = 1
}
