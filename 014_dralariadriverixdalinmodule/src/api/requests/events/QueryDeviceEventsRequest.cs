/*
 * Builds the paged query sent to the DeviceEvent endpoint. The constructor sets the token, page
 * and page size. Every filter property below starts as null until the caller assigns it.
 */
using System;

namespace dralaria.driver.ixdalin.module.api.requests.events;

public record QueryDeviceEventsRequest : BaseRequest
{
    public QueryDeviceEventsRequest(string token, int page, int pageMaxNum) : base(token)
    {
        Page = page;
        PageMaxNum = pageMaxNum;
    }

    public override string Url => _url;
    private readonly string _url = "/Api/DeviceEvent/QueryDeviceEvents";
    public int Page { get; set; }
    public int PageMaxNum { get; set; }
    public DateTime? StartDateTime { get; set; }
    public DateTime? EndDateTime { get; set; }
    public int[]? EventType { get; set; }
    public int[]? RecognitionMode { get; set; }
    public int? EventResult { get; set; }
    public bool? AbnormalTemperature { get; set; }
    /// <summary>
    /// These four strings are declared non-nullable but initialized with null!, so they stay null
    /// unless the caller sets them.
    /// </summary>
    public string DeviceName { get; set; } = null!;
    public string UserName { get; set; } = null!;
    public string DepartmentName { get; set; } = null!;
    public string EncodeNumber { get; set; } = null!;
}
