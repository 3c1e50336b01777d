/*
 * Requests the image of a single device event, chosen by the EventID that the constructor takes
 * along with the token.
 */
namespace dralaria.driver.ixdalin.module.api.requests.events;

public record QueryImageDataRequest : BaseRequest
{
    public QueryImageDataRequest(string token, int eventId) : base(token)
    {
        EventID = eventId;
    }

    public override string Url => "/Api/DeviceEvent/QueryDeviceEventImage";
    public int EventID { get; set; }
}
