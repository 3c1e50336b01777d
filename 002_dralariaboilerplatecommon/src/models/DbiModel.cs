/*
 * XML-serializable models for two definition formats and RESX resources. Dbi holds objects whose
 * parameters are stored as attributes, and it is also what DbiLoader builds from its text format.
 * Ddi is the tree DdiLoader deserializes, where each object carries reacts, events, icons and
 * states, each with nested parameter and value arrays. Constructors fill strings with empty text
 * and arrays with empty collections, but for the structs this holds only when they are created
 * with an explicit new; default values and fresh array slots keep nulls. ShouldSerialize methods
 * drop empty optional elements on write.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace dralaria.boilerplate.common.models
{
	#region Dbi for Database Browser
	/// <summary>
	/// Serializes as an Objects root with one Object element per entry and no wrapper element
	/// around the array.
	/// </summary>
	[XmlRoot(ElementName = "Objects")]
	public class Dbi
	{
		[XmlElement("Object")]
		public DbiObject[] Objects { get; set; }
		public Dbi()
		{
			this.Objects=[];
		}
	}

	/// <summary>
	/// A struct, so copies are independent except for ObjectParams, whose list is shared by
	/// reference between them.
	/// </summary>
	public struct DbiObject
	{
		[XmlAttribute("Name")]
		public string ObjectName { get; set; }
		[XmlElement("Param")]
		public List<ObjectParam> ObjectParams { get; set; }
		public DbiObject()
		{
			ObjectParams = new List<ObjectParam>();
			ObjectName=string.Empty;
		}
	}

	/// <summary>
	/// XmlRoot applies only when ObjectParam is serialized on its own; inside a DbiObject each
	/// entry is written as a Param element.
	/// </summary>
	[XmlRoot(ElementName = "ObjectParams")]
	public struct ObjectParam
	{
		/// <summary>
		/// All four values are attributes, e.g. &lt;Param Name="Id" Type="int" Size="4"
		/// Description="key"/&gt;.
		/// </summary>
		[XmlAttribute("Name")]
		public string Name { get; set; }
		[XmlAttribute("Type")]
		public string Type { get; set; }
		[XmlAttribute("Size")]
		public string Size { get; set; }
		[XmlAttribute("Description")]
		public string Description { get; set; }
	}
	#endregion Dbi for Database Browser


	#region Ddi for Resources
	/// <summary>
	/// Root element DataSetDDI; each DdiObject appears as a repeated Objects element directly under
	/// it.
	/// </summary>
	[XmlRoot(ElementName = "DataSetDDI")]
	public class Ddi
	{
		[XmlElement(ElementName = "Objects")]
		public DdiObject[] Objects { get; set; }
		public Ddi()
		{
			this.Objects = [];
		}
	}
	
	[XmlRoot(ElementName = "Reacts")]
	public struct Reacts
	{
		[XmlElement(ElementName = "ReactName")]
		public string ReactName { get; set; }
		[XmlElement(ElementName = "ReactDescription")]
		public string ReactDescription { get; set; }
		/// <summary>
		/// Flag-like fields here and in Events and States are strings, so their XML text is kept as
		/// written with no boolean parsing.
		/// </summary>
		[XmlElement(ElementName = "IsReactArm")]
		public string IsReactArm { get; set; }
		[XmlElement(ElementName = "ReactParams")]
		public ReactParams[] ReactParams { get; set; }
		public Reacts()
		{
			this.ReactName = string.Empty;
			this.ReactDescription = string.Empty;
			this.IsReactArm = string.Empty;
			this.ReactParams = [];
		}
	}
	[XmlRoot(ElementName = "ReactParamValues")]
	public struct ReactParamValues
	{
		[XmlElement(ElementName = "ValueName")]
		public string ValueName { get; set; }
		[XmlElement(ElementName = "Value")]
		public string Value { get; set; }
	}

	[XmlRoot(ElementName = "ReactParams")]
	public struct ReactParams
	{
		[XmlElement(ElementName = "ParamName")]
		public string ParamName { get; set; }
		[XmlElement(ElementName = "ParamVisibleName")]
		public string ParamVisibleName { get; set; }
		[XmlElement(ElementName = "ParamType")]
		public string ParamType { get; set; }
		[XmlElement(ElementName = "ReactParamValues")]
		public ReactParamValues[] ReactParamValues { get; set; }
		public ReactParams()
		{
			this.ParamName = string.Empty;
			this.ParamVisibleName = string.Empty;
			this.ParamType = string.Empty;
			this.ReactParamValues = [];
		}
	}
	[XmlRoot(ElementName = "Events")]
	public struct Events
	{
		[XmlElement(ElementName = "EventName")]
		public string EventName { get; set; }
		[XmlElement(ElementName = "EventDescription")]
		public string EventDescription { get; set; }
		[XmlElement(ElementName = "EventType")]
		
		public string EventType { get; set; }
		[XmlElement(ElementName = "IsSoundEnabled")]
		public string IsSoundEnabled { get; set; }
		[XmlElement(ElementName = "IsNetworkDisabled")]
		public string IsNetworkDisabled { get; set; }
		[XmlElement(ElementName = "IsProtocolDisabled")]
		public string IsProtocolDisabled { get; set; }
		[XmlElement(ElementName = "IsWindowsLogEnabled")]
		public string IsWindowsLogEnabled { get; set; }
		[XmlElement(ElementName = "EventParams")]
		public EventParams[] EventParams { get; set; }
		/// <summary>
		/// XmlSerializer calls ShouldSerializeEventType before writing EventType and omits the
		/// element when it is null or empty.
		/// </summary>
		public bool ShouldSerializeEventType() { return !string.IsNullOrEmpty(EventType); }

		[XmlElement(ElementName = "IsEventFlashing")]
		public string IsEventFlashing { get; set; }
		public Events()
		{

			this.EventName = string.Empty;
			this.EventDescription = string.Empty;
			this.EventType = string.Empty;
			this.IsSoundEnabled = string.Empty;
			this.IsNetworkDisabled = string.Empty;
			this.IsProtocolDisabled = string.Empty;
			this.IsWindowsLogEnabled = string.Empty;
			this.EventParams = [];
			this.IsEventFlashing=  string.Empty;
		}

      
    }
	[XmlRoot(ElementName = "EventParamValues")]	
	public struct EventParamValues
	{
		[XmlElement(ElementName = "ValueName")]
		public string ValueName { get; set; }
		[XmlElement(ElementName = "Value")]

		public string Value { get; set; }

	}

	[XmlRoot(ElementName = "EventParams")]
	public struct EventParams
	{
		

		[XmlElement(ElementName = "ParamName")]
		public string ParamName { get; set; }
		[XmlElement(ElementName = "ParamVisibleName")]
		public string ParamVisibleName { get; set; }
		[XmlElement(ElementName = "ParamType")]
		public string ParamType { get; set; }
		[XmlElement(ElementName = "EventParamValues")]
		public EventParamValues[] EventParamValues { get; set; }
		public EventParams()
		{
			this.ParamName = string.Empty;
			this.ParamVisibleName = string.Empty;
			this.ParamType= string.Empty;
			this.EventParamValues = [];
		}
    }

	/// <summary>
	/// Icons and States have no constructor, so their strings start as null even when created with
	/// new.
	/// </summary>
	[XmlRoot(ElementName = "Icons")]
	public struct Icons
	{
		[XmlElement(ElementName = "FileName")]
		public string FileName { get; set; }
		[XmlElement(ElementName = "IconName")]
		public string IconName { get; set; }

	}
	[XmlRoot(ElementName = "States")]
	public struct States
	{
		[XmlElement(ElementName = "StateName")]
		public string StateName { get; set; }
		[XmlElement(ElementName = "ImgName")]
		public string ImgName { get; set; }
		[XmlElement(ElementName = "StateDescription")]
		public string StateDescription { get; set; }
		[XmlElement(ElementName = "IsStateFlashing")]
		public string IsStateFlashing { get; set; }

	} 
	[XmlRoot(ElementName = "Objects")]
	public struct DdiObject
	{
		[XmlElement(ElementName = "ObjectName")]
		public string ObjectName { get; set; }
		[XmlElement(ElementName = "VisibleName")]
		public string VisibleName { get; set; }
		[XmlElement(ElementName = "GroupName")]
		public string GroupName { get; set; }
		/// <summary>
		/// Same convention as EventType: GroupName is written only when it is non-empty.
		/// </summary>
		public bool ShouldSerializeGroupName() {  return !string.IsNullOrEmpty(GroupName); }
		[XmlElement(ElementName = "Reacts")]
		public Reacts[] Reacts { get; set; }
		[XmlElement(ElementName = "Events")]
		public Events[] Events { get; set; }
		[XmlElement(ElementName = "Icons")]
		public Icons[] Icons { get; set; }
		[XmlElement(ElementName = "States")]
		public States[] States { get; set; }
		public DdiObject() {

			this.ObjectName= string.Empty;
			this.VisibleName= string.Empty;
			this.GroupName= string.Empty;
			this.Reacts = [];
			this.Events = [];
			this.Icons = [];
			this.States = [];
		}
	}

	#endregion Ddi for Resources

	#region RESX models
    [XmlRoot(ElementName = "data")]
    public record struct ResxData
    {

        [XmlElement(ElementName = "value")]
        public string? Value { get; set; }

        [XmlAttribute(AttributeName = "name")]
        public string? Name { get; set; }

        /// <summary>
        /// Bound to the XML namespace, so this reads and writes the xml:space attribute that RESX
        /// data elements use, such as "preserve".
        /// </summary>
        [XmlAttribute(AttributeName = "space", Namespace = "http://www.w3.org/XML/1998/namespace")]
        public string? Space { get; set; }
    }


    /// <summary>
    /// Root element root holding repeated data elements; Data has no initializer, so a default Resx
    /// has a null Data array.
    /// </summary>
    [XmlRoot(ElementName = "root")]
    public record struct Resx
    {

        [XmlElement(ElementName = "data")]
        public ResxData[] Data { get; set; }
    }
    #endregion RESX models
}
