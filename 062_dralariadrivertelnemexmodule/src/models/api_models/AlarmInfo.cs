/*
 * Value record of alarm level, type, and average and maximum gamma and neutron readings.
 */
using System;

namespace dralaria.driver.telnemex.module.models.api_models
{
    public record struct AlarmInfo(int Level, string Type, double AvGamma, double MaxGamma, double AvNeutron, double MaxNeutron);
}
