/*
 * Base for access-level add and update items; its constructor presets AddAL, which
 * AccessLevelUpdateItem then overwrites with UpdAL.
 */
using System.Xml.Serialization;
using DralaRia.Driver.Elsys.Api.Models;

namespace DralaRia.Driver.Elsys.Api.Models;

[XmlInclude(typeof(AccessLevelAddItem))]
[XmlInclude(typeof(AccessLevelUpdateItem))]
public class AccessLevelChangeItem : ChangeItem
{
    [XmlElement]
    public AccessLevels AccessLevel = null!;

    public AccessLevelChangeItem()
        : base(ChangeActions.AddAL) { }
}
