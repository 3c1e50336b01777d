/*
 * Can be constructed from an AcsWeekFull or a Timezone; neither constructor stores its argument.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.beltano.grpc.common;
using Timezone = dralaria.boilerplate.data.model.Timezone;

namespace dralaria.driver.beltano.models;

public class BeltanoTimezone
{
    public BeltanoTimezone(AcsWeekFull week)
    {
    }

    public BeltanoTimezone(Timezone timezone)
    {
    }
}
