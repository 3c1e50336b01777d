/*
 * Models a door record exchanged as XML. ParseXml reads the id, name, description, timing and mode
 * integers, keypad code, update flag, and the audit and anti-passback text from child elements.
 * GetSaltoParameters writes a subset back as XElements, and GetParameters produces a localized
 * key/value view. A new door gets a random id and battery status -1, and parsing overwrites these
 * when the matching tags are present. The lock, room and suite subclasses reuse these fields and
 * this parsing, and change only the element name and the output.
 */
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace dralaria.driver.salto.module.api.salto_models;

internal class SaltoDoor : SaltoObject
{
    protected const string TAG_OPEN_TIME = "OpenTime";
    protected const string TAG_OPEN_TIME_ADA = "OpenTimeADA";
    protected const string TAG_OPENING_MODE = "OpeningMode";
    protected const string TAG_KEYPAD_CODE = "KeypadCode";
    protected const string TAG_AUDIT = "AuditOnKeys";
    protected const string TAG_UPDATE_REQUIRED = "UpdateRequired";
    protected const string TAG_BATTERY_STATUS = "BatteryStatus";
    protected const string TAG_APB_ENABLED = "AntipassbackEnabled";
    protected const string TAG_APB_OUTWARD= "OutwardAntipassback";

    protected string _description;
    protected int _openTime;
    protected int _openTimeADA;
    protected int _openingMode;
    protected string _keypadCode;
    protected string _writeLog;
    protected bool _updateRequired;
    protected int _batteryStatus;
    
    protected string _antipassback;
    protected int _apbType;

    public SaltoDoor()
    {
        // Format N gives 32 hex digits without hyphens.
        SaltoId = System.Guid.NewGuid().ToString("N");
        _batteryStatus = -1;
        _updateRequired = false;
    }

    internal override string SaltoElementName => "SaltoDBDoor";
    internal override string SaltoIdParamName => "ExtDoorID";
    internal override string SaltoType => "AX_SALTO_DOOR";

    protected override void ParseXml(XmlNode node)
    {
        // Replaces the generated id with the ExtDoorID text, or with null when that child is
        // absent.
        SaltoId = node.SelectSingleNode(SaltoIdParamName)?.InnerText;
        SaltoName = node.SelectSingleNode("Name")?.InnerText;
        _description = node.SelectSingleNode("Description")?.InnerText;

        // Each integer is assigned only when TryParse succeeds, so missing or non-numeric text
        // keeps the previous value, for example battery -1 on a new door.
        var value = 0;
        if (Int32.TryParse(node.SelectSingleNode(TAG_OPEN_TIME)?.InnerText, out value))
        {
            _openTime = value;
        }

        if (Int32.TryParse(node.SelectSingleNode(TAG_OPEN_TIME_ADA)?.InnerText, out value))
        {
            _openTimeADA = value;
        }

        if (Int32.TryParse(node.SelectSingleNode(TAG_OPENING_MODE)?.InnerText, out value))
        {
            _openingMode = value;
        }

        if (Int32.TryParse(node.SelectSingleNode(TAG_BATTERY_STATUS)?.InnerText, out value))
        {
            _batteryStatus = value;
        }

        _keypadCode = node.SelectSingleNode(TAG_KEYPAD_CODE)?.InnerText ?? "";
        _updateRequired = BoolParser.Parse(node.SelectSingleNode(TAG_UPDATE_REQUIRED)?.InnerText);

        _writeLog = node.SelectSingleNode(TAG_AUDIT)?.InnerText.Trim();
        _antipassback = node.SelectSingleNode(TAG_APB_ENABLED)?.InnerText.Trim();

        // _apbType is reset to 0 on every parse.
        _apbType = 0;
    }

    /// <summary>
    /// Returns the children of a wrapper element, not the wrapper itself; null text fields become
    /// empty elements, and integers become their decimal text.
    /// </summary>
    internal override IEnumerable<XElement> GetSaltoParameters()
    {
        var retVal = new XElement(SaltoElementName,
            new XElement(SaltoIdParamName, SaltoId),
            new XElement("Name", SaltoName),
            new XElement("Description", _description),
            new XElement(TAG_OPEN_TIME, _openTime),
            new XElement(TAG_OPEN_TIME_ADA, _openTimeADA),
            new XElement(TAG_AUDIT, _writeLog)
            ).Elements();

        return retVal;
    }

    /// <summary>
    /// Audit and anti-passback map to localizer["false"] when blank or exactly "0", and to
    /// localizer["true"] otherwise, so "1" and "yes" both give true.
    /// </summary>
    internal Dictionary<string, object> GetParameters(IStringLocalizer localizer)
    {
        return new Dictionary<string, object>()
        {
            {"door_id", SaltoId },
            {"door_name", SaltoName },
            {"door_description", _description },
            {"door_opening_time", _openTime},
            {"door_ext_opening_time", _openTimeADA },
            {"door_opening_mode", _openingMode },
            {"door_keypad_code", _keypadCode},
            {"door_audit_on_card", string.IsNullOrWhiteSpace(_writeLog)? localizer["false"] : _writeLog == "0"?  localizer["false"] : localizer["true"] },
            {"door_antipassback", string.IsNullOrWhiteSpace(_antipassback)? localizer["false"] : _antipassback == "0" ?  localizer["false"] : localizer["true"] }
        };
    }
}
