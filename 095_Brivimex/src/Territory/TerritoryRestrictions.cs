/*
 * Holds the minimum and maximum number of people for a territory; the ShouldSerialize methods
 * leave either limit out of the JSON while it is zero.
 */
using Newtonsoft.Json;

namespace Brivimex.Territory;

public class TerritoryRestrictions
{
    [JsonProperty(PropertyName = "min_num_of_people_on_territory")]
    public int MinNumOfPeopleOnTerritory { get; set; }

    [JsonProperty(PropertyName = "max_num_of_people_on_territory")]
    public int MaxNumOfPeopleOnTerritory { get; set; }

    public bool ShouldSerializeMinNumOfPeopleOnTerritory() => MinNumOfPeopleOnTerritory != 0L;

    public bool ShouldSerializeMaxNumOfPeopleOnTerritory() => MaxNumOfPeopleOnTerritory != 0L;
}
