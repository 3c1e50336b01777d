/*
 * Linearly rescales a value from one range to another without clamping, so Map(0, 10, 0, 100, 2.5)
 * gives 25 and Map(0, 10, 0, 100, 12) gives 120.
 */
namespace dralaria.driver.lpa.module.helpers;

public static class MathHelper
{
    public static float Map(float sourceRangeStart, float sourceRangeEnd, float targetRangeStart, float targetRangeEnd, float valueToMap)
    {
        // A zero-width source range would divide by zero, so it is rejected before the formula
        // runs.
        if (Math.Abs(sourceRangeEnd - sourceRangeStart) < float.Epsilon) // Проверяем, что sourceRangeEnd не равно sourceRangeStart
            throw new ArgumentException("Source range cannot be zero", nameof(sourceRangeEnd));

        return (valueToMap - sourceRangeStart) / (sourceRangeEnd - sourceRangeStart) * (targetRangeEnd - targetRangeStart) + targetRangeStart;
    }
} 
