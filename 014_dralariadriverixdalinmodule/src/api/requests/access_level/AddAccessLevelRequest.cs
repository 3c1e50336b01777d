/*
 * Builds add-access-level requests, either through plain field setters or through a factory that
 * makes a level named IXRAREN_everywhere covering a given list of devices.
 */
namespace dralaria.driver.ixdalin.module.api.requests.access_level;

public record AddAccessLevelRequest : BaseRequest {
    public override string Url => "/Api/AccessLevel/AddAccessLevel";

    public AddAccessLevelRequest(string token) : base(token) { }

    public string LevelName { get; set; } = string.Empty;
    public string Describe { get; set; } = string.Empty;
    public UpdateLevelItem[] UpdateLevelItems { get; set; } = [];

    /// <summary>
    /// Describe stays empty, and the result has exactly devIDs.Length items in input order; for
    /// example, devIDs [3, 7] gives items with DeviceID 3 then 7.
    /// </summary>
    public static AddAccessLevelRequest CreateEverywhereAccessLevel(string token, int[] devIDs) {
        var request = new AddAccessLevelRequest(token);
        request.LevelName = "IXRAREN_everywhere";
        var items = new UpdateLevelItem[devIDs.Length];
        for(var i = 0; i < devIDs.Length; i++) {
            items[i] = new UpdateLevelItem { DeviceID = devIDs[i] };
        }
        request.UpdateLevelItems = items;
        return request;
    }
}
