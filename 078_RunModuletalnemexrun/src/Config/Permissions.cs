/*
 * Boolean permission flags stored as attributes of an element's Permissions child; XmlSerializer
 * leaves a flag false when its attribute is absent.
 */
using System;
using System.Xml.Serialization;

namespace RunModule.talnemex_run.Config
{
	[Serializable]
	public class Permissions
	{
		[XmlAttribute] public bool Arm;
		[XmlAttribute] public bool Disarm;
		[XmlAttribute] public bool ForceDisarm;
		[XmlAttribute] public bool Rearm;
		[XmlAttribute] public bool ResetFaultFire;
		[XmlAttribute] public bool RelayGroupOn;
		[XmlAttribute] public bool RelayGroupOff;
		[XmlAttribute] public bool RelayGroupStart;
		[XmlAttribute] public bool RelayGroupStop;
		[XmlAttribute] public bool ConfigEnable;
		[XmlAttribute] public bool ConfigIdentific;
		[XmlAttribute] public bool ServiceEnable;
	}
}
