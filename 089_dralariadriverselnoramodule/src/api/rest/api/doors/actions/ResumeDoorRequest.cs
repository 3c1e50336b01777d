/*
 * Request naming doors to resume; either constructor adds to DoorIds, whose initializer has
 * already run.
 */
namespace dralaria.driver.selnora.module.api.rest.api.doors.actions;

public record ResumeDoorRequest
{
    public ResumeDoorRequest(int doorId)
    {
        DoorIds.Add(doorId);
    }

    public ResumeDoorRequest(List<int> doorIds)
    {
        DoorIds.AddRange(doorIds);
    }

    public List<int> DoorIds { get; set; } = new();
}
