using System.Xml.Serialization;

namespace DralaRia.Driver.Elsys.Api.Models;

/// <summary>
/// Collection of time block, access level, card changes, change requests.
/// </summary>
/// <remarks>
/// <![CDATA[Message: XBChangesBase]]>
/// </remarks>
public sealed class ChangesBody : RequestBody
{
    /// <summary>
    /// Collection of change requests.
    /// </summary>
    /// <remarks>
    /// <para>See <see cref="Change" /></para>
    /// </remarks>
    [XmlArrayItem("Change")]
    public List<Change> Changes;

    /// <summary>
    /// Starts with an empty list so Changes is never null after construction.
    /// </summary>
    public ChangesBody() => Changes = [];

    /// <summary>
    /// Create list of change with 1 item
    /// </summary>
    public ChangesBody(Change singleChange) => Changes = [singleChange];

    /// <summary>
    /// Change request.
    /// </summary>
    /// <remarks>
    /// <![CDATA[Message: XBChange]]>
    /// </remarks>
    public class Change
    {
        /// <summary>
        /// Change type.
        /// </summary>
        /// <remarks>
        /// <para>See <see cref="ChangeTypes" /></para>
        /// </remarks>
        [XmlElement]
        public ChangeTypes ChangeType;

        /// <summary>
        /// Define object with ChangeType, where happened change
        /// </summary>
        [XmlElement]
        public int ID; // definition of ChangeType object

        /// <summary>
        /// List of devices of change requests.
        /// </summary>
        [XmlArrayItem("ID")]
        public List<int> Devices;

        /// <summary>
        /// Collection of change request items.
        /// </summary>
        /// <remarks>
        /// <para>See <see cref="ChangeItem" /></para>
        /// </remarks>
        [XmlArrayItem("ChangeItem")]
        public List<ChangeItem> ChangeItems;

        public Change() { }

        /// <summary>
        /// ID stays 0 and Devices empty; use the other overloads when the change concerns a
        /// specific object or device.
        /// </summary>
        internal Change(ChangeTypes type, List<ChangeItem> items)
        {
            ChangeType = type;
            Devices = [];
            ChangeItems = items;
        }

        /// <summary>
        /// Devices is an empty list rather than null, so an empty Devices element is written.
        /// </summary>
        internal Change(int id, ChangeTypes type, List<ChangeItem> items)
        {
            ID = id;
            ChangeType = type;
            Devices = [];
            ChangeItems = items;
        }

        /// <summary>
        /// The devices list is stored as passed, not copied.
        /// </summary>
        internal Change(
            int id,
            ChangeTypes type,
            List<int> devices,
            List<ChangeItem> items)
        {
            ID = id;
            ChangeType = type;
            Devices = devices;
            ChangeItems = items;
        }
    }
}
