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
            // a * b is computed before the division, so it can overflow int, and two zeros divide
            // by zero. lcm(4, 6) = 24 / 2 = 12.
            return a * b / GreatestCommonDivisor(a, b);
        }
    }
}
