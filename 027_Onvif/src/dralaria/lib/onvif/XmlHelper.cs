/*
 * Static helpers that turn objects into XML strings and back with XmlSerializer, and find an
 * element in an array by its local name.
 */
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;


namespace dralaria.lib.onvif
{
	public static class XmlHelper
	{ 
		#region XML Serialization Routines
  
		/// <summary>
	    /// Serializes an object to an XML string
	    /// </summary>
	    public static string SerializeObject<T>(T toSerialize)
	    {
	        // Uses the runtime type, so a derived object is serialized as its own type; a null
	        // argument fails at this line.
	        XmlSerializer xmlSerializer = new XmlSerializer(toSerialize.GetType());

	        using (StringWriter textWriter = new StringWriter())
	        {
	          xmlSerializer.Serialize(textWriter, toSerialize);
	          return textWriter.ToString(); 
	        }            
	    }

	    /// <summary>
	    /// Deserializes an object from an XML string.
	    /// </summary>
	    public static T DeserializeObject<T>(string toDeserialize)
	    {
	      XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
	      using (StringReader textReader = new StringReader(toDeserialize))
	      {
	        return (T)xmlSerializer.Deserialize(textReader);
	      }
	    }

	    #endregion

	    public static XmlElement? GetXmlbyElementName(XmlElement[] elements, string name)
	    {
		    if (elements == null)
		    {
			    return null;
		    }

		    // Compares only the local name, so namespace prefix and letter case are ignored.
		    // Returns the first match, or null when nothing matches.
		    return elements.FirstOrDefault(x => string.Compare(x.LocalName, name, System.StringComparison.OrdinalIgnoreCase) == 0);
	    }
	}
}
