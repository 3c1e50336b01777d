using System;

namespace dralaria.driver.elsys.module.consts
{
    internal static class Consts
    {
        /// <summary>
        /// This is the lower bound of dates sent to the controllers, and MAX_DATE is the upper
        /// bound. Both are midnight with an unspecified DateTime kind.
        /// </summary>
        internal static readonly DateTime MIN_DATE = new DateTime(2000, 1, 1);
        // Maybe the LCCs cannot take the date higher than "2048-12-31".
        // If a higher value goes to LCC then it gives "Failure" with no reason, not even in CCure drivers tracer.
        // Even if these higher dates are often used, we aligned to it to make the LCC behavior consistent.
        internal static readonly DateTime MAX_DATE = new DateTime(2048, 12, 31);
    }
}
