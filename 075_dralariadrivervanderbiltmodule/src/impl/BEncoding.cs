namespace dralaria.driver.vanderbilt.module.impl;

/// <summary>
/// Powers of two that bound the random values of the session (30 and 2 random bits).
/// </summary>
internal static class BEncoding
{
    internal const int const_1_to_the_30th_power = 1 << 30;
    internal const uint const_1_to_the_2nd_power = 1 << 2;
}
