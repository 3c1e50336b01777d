/*
 * Holds the paging position for alarm queries: a time watermark plus a page index, set together at
 * construction and replaced together by Update.
 */
namespace dralaria.driver.lpa.module.models;

/// <summary>
/// Alarm mapping to LPA cursor(pagination)
/// </summary>
public class LpaAlarmCursor(DateTime watermark, int pageIndex)
{
    public DateTime Watermark
    {
        get; private set;
    } = watermark;

    public int PageIndex
    {
        get; private set;
    } = pageIndex;

    /// <summary>
    /// 前端传来 PageIndex随时间递增，直接覆盖
    /// </summary>
    public void Update(DateTime watermark, int pageIndex)
    {
        // The check runs before either property is assigned, so a rejected call leaves both the
        // old watermark and the old index in place.
        if (pageIndex < 0)
        {
            throw new InvalidOperationException("PageIndex cannot be negative");
        }
        PageIndex = pageIndex;
        Watermark = watermark;
    }
}
