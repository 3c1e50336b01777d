/*
 * Represents one audit trail event parsed from XML children: event id, timestamp, operation code,
 * exit flag, door id, subject type and subject id. The XmlNode constructor calls Parse, while the
 * parameterless one leaves every field at its default. Operation exposes the raw code cast to
 * EventType, and OperationCode keeps the integer.
 */
using System;
using System.Xml;

namespace dralaria.driver.salto.module.api.salto_models;

public class SaltoDBAuditTrail
{
    public const string TAG_EVENT_ID = "EventID";
    public const string TAG_EVENT_DATE = "EventDateTime";
    public const string TAG_OPERATION = "Operation";
    public const string TAG_IS_EXIT = "IsExit";
    public const string TAG_DOOR_ID = "DoorID";
    public const string TAG_SUBJECT_TYPE = "SubjectType";
    public const string TAG_SUBJECT_ID = "SubjectID";

    private int _eventID;
    private DateTime _eventDateTime;
    private int _operation;
    private IsExitDesc _isExit;
    private string _doorID;
    private AuditSubjectType _subjectType;
    private string _subjectID;

    public string SubjectID => _subjectID;
    public AuditSubjectType SubjectType => _subjectType;
    public string DoorID => _doorID;
    public IsExitDesc IsExit => _isExit;
    public int OperationCode => _operation;
    public EventType Operation => (EventType)_operation;
    public DateTime EventDateTime => _eventDateTime;
    public int EventID => _eventID;

    public SaltoDBAuditTrail() { }

    public SaltoDBAuditTrail(XmlNode node)
    {
        Parse(node);
    }

    /// <summary>
    /// Matches direct children by exact name and ignores all others; tags that are absent keep
    /// their defaults, such as 0, null or DateTime.MinValue.
    /// </summary>
    public void Parse(XmlNode node)
    {
        foreach (XmlNode definitionNode in node.ChildNodes)
        {
            switch (definitionNode.Name)
            {
                case TAG_EVENT_ID:
                    // Int32.Parse throws FormatException on non-numeric text and stops the loop,
                    // so later tags stay unparsed.
                    _eventID = Int32.Parse(definitionNode.InnerText);
                    break;
                case TAG_EVENT_DATE:
                    _eventDateTime = new SaltoDateTime(definitionNode.InnerText).DateTime;
                    break;
                case TAG_DOOR_ID:
                    _doorID = definitionNode.InnerText;
                    break;
                case TAG_IS_EXIT:
                    // Enum casts do not check the value, so an unlisted code such as 7 is stored
                    // as is.
                    _isExit = (IsExitDesc)Int32.Parse(definitionNode.InnerText);
                    break;
                case TAG_OPERATION:
                    _operation = Int32.Parse(definitionNode.InnerText);
                    break;
                case TAG_SUBJECT_ID:
                    _subjectID = definitionNode.InnerText;
                    break;
                case TAG_SUBJECT_TYPE:
                    _subjectType = (AuditSubjectType)Int32.Parse(definitionNode.InnerText);
                    break;
            }
        }
    }
}
