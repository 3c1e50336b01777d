/*
 * Collects audit trail events from a response node: each child of the node's first child becomes
 * one SaltoDBAuditTrail, in document order, with no check of its name. The XmlNode constructor and
 * LoadFromXml run the same loop.
 */
using System.Collections.Generic;
using System.Xml;

namespace dralaria.driver.salto.module.api.salto_models;

public class OutAuditTrail
{
    public const string TAG_AUDIT_TRAIL = "SaltoDBAuditTrail";
    public const string TAG_AUDIT_TRAIL_EVENT = "SaltoDBAuditTrailEvent";

    private List<SaltoDBAuditTrail> _events;
    public List<SaltoDBAuditTrail> Events => _events;

    /// <summary>
    /// Appends to the existing list rather than replacing it, and a node with no children leaves
    /// Events unchanged.
    /// </summary>
    public void LoadFromXml(XmlNode prm)
    {
        if (!prm.HasChildNodes)
        {
            return;
        }

        foreach (XmlNode rowNode in prm.ChildNodes[0].ChildNodes)
        {
            _events.Add(new SaltoDBAuditTrail(rowNode));
        }
    }

    public OutAuditTrail()
    {
        _events = new List<SaltoDBAuditTrail>();
    }

    public OutAuditTrail(XmlNode prm)
        : this()
    {
        if (!prm.HasChildNodes)
        {
            return;
        }

        foreach (XmlNode rowNode in prm.ChildNodes[0].ChildNodes)
        {
            _events.Add(new SaltoDBAuditTrail(rowNode));
        }
    }
}
