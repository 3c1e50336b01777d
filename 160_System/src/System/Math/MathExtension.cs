using System;
namespace System.System.Math
{
    public class MathExtension
    {
        /// <summary>
        /// Euclid by remainders: gcd(12, 18) reduces to (12, 6), then (0, 6), giving 6. gcd(0, 0)
        /// gives 0.
        /// </summary>
        public static int GreatestCommonDivisor(int a, int b)
        {
            if (a < 0) a = -a;
            if (b < 0) b = -b;
            while (true)
            {
                if (a == 0) return b;
                if (b == 0) return a;
                if (a > b)
                    a %= b;
                else
                    b %= a;
            }
        }

        public static int LeastCommonMultiple(int a, int b)
        {
            // a is divided by the gcd before multiplying by b, so no larger intermediate product is
            // formed, and two zeros divide by zero. lcm(4, 6) = 4 / 2 * 6 = 12.
            return a / GreatestCommonDivisor(a, b) * b;
        }
    }
}
