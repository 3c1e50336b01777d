/*
 * Empty record: serializes as {} and every instance compares equal.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_global.module.models
{
    public record GKCommandDataReset;


}
