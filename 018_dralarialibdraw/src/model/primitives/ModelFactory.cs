/*
 * Builds three concentric circle figures at one point, in the given color, then white, then the
 * given color again.
 */
using System.Drawing;

namespace dralaria.lib.draw.model.primitives;

public static class ModelFactory
{
    public static Figure[] GetCircle(Color color, Point point, Size size, int step = 4)
    {
        // With size 32×32 and step 4 the sizes are 32×32, 4×4 and 8×8, so this check keeps both
        // inner sizes within the outer one.
        if (step * 2 > size.Width || step * 2 > size.Height)
        {
            throw new ArgumentException("step larger than size");
        }
        return [
            new Figure(FigureTypes.Circle, color, point, size),
            new Figure(FigureTypes.Circle, Color.White, point, size - new Size(size.Width - step, size.Height - step)),
            new Figure(FigureTypes.Circle, color, point, size - new Size(size.Width - step * 2, size.Height - step * 2))
            ];
    }
}
