/*
 * Time-block change item carrying a TimeBlocks value; the action defaults to AddTB, and
 * TimeBlockAddItem is registered for serialization.
 */
using System.Xml.Serialization;
using DralaRia.Driver.Elsys.Api.Models;

namespace DralaRia.Driver.Elsys.Api.Models;

[XmlInclude(typeof(TimeBlockAddItem))]
[XmlRoot]
public class TimeBlockChangeItem : ChangeItem
{
    [XmlElement]
    public TimeBlocks TimeBlock = null!;

    public TimeBlockChangeItem() : base(ChangeActions.AddTB) { }
}
