/*
 * XML root holding a Version attribute and the Element children, which are read into the Elements
 * list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RunModule.talnemex_run.Config
{
	[Serializable]
	[XmlRoot("Elements")]
	public class Configuration
	{
		[XmlAttribute] public int Version;
		[XmlElement("Element")] public List<Element> Elements;
	}
}
