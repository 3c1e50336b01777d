/*
 * Holds one reader record as it is read from or written to JSON through System.Text.Json. Each
 * serialized property is a plain get/set pair over a private backing field and is bound to a fixed
 * JSON name. The one extra member, Parent, links the reader to an IUnit in memory and is never
 * part of the JSON. No property validates, converts or derives its value, so what the serializer
 * or a caller stores is what comes back.
 */
using System.Text.Json.Serialization;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.selnora.module.api.rest.api.Readers;

/// <summary>
/// Because this is a record, the compiler generates equality and hashing from every instance field,
/// _parent included. Two readers with the same JSON but different parents therefore compare
/// unequal. Changing any property changes the hash code, so an instance should not be mutated while
/// it sits in a hashed collection.
/// </summary>
public record QueryReader
{
    #region Private Fields
    /// <summary>
    /// Non-nullable numeric and boolean fields fall back to 0 or false when the JSON omits them. A
    /// JSON null for one of them makes System.Text.Json throw instead of storing a default.
    /// </summary>
    private int                   _id;
    /// <summary>
    /// Only _name is initialised, so a missing "Name" reads back as an empty string rather than
    /// null.
    /// </summary>
    private string                _name = string.Empty;
    /// <summary>
    /// Unlike _name, this field and the other string fields have no initialiser and stay null when
    /// their JSON property is absent.
    /// </summary>
    private string                _description;
    private int                   _keyPadInterval;
    private int                   _backToBackInterferenceInterval;
    private int                   _bitField;
    private int                   _indexOnPanel;
    private string                _deletedOn;
    /// <summary>
    /// Each action value is paired with a matching ...Id field, and every one of these is nullable.
    /// A JSON null or a missing property is kept as null rather than turned into 0.
    /// </summary>
    private int?                  _readerAction;
    private int?                  _readerActionId;
    private int?                  _readerTSAction0;
    private int?                  _readerTSAction0Id;
    private int?                  _readerTSAction1;
    private int?                  _readerTSAction1Id;
    private int?                  _readerTSAction2;
    private int?                  _readerTSAction2Id;
    private int?                  _readerTSAction3;
    private int?                  _readerTSAction3Id;
    private int?                  _readerTSAction4;
    private int?                  _readerTSAction4Id;
    /// <summary>
    /// These five values are plain ints. Unlike the nullable action fields, they cannot tell an
    /// absent value apart from 0.
    /// </summary>
    private int                   _specialActionCode0Val;
    private int                   _specialActionCode1Val;
    private int                   _specialActionCode2Val;
    private int                   _specialActionCode3Val;
    private int                   _specialActionCode4Val;
    private bool                  _tripleSwipeEnabled;
    private bool                  _keypadEnabled;
    private bool                  _backToBackFilterEnabled;
    private int?                  _areaId;
    private int                   _sameCardFilterInterval;
    private int                   _readerInputInterval;
    private bool                  _userActionDisable;
    private bool                  _readerActionValidUserOnly;
    private bool                  _blockKeypadAfter5Attempts;
    private int                   _parentPanelId;
    private int                   _customerId;
    private string                _panelTypeId;
    /// <summary>
    /// This is runtime-only state. Deserialization never fills it, so it remains null until a
    /// caller assigns it.
    /// </summary>
    private IUnit? _parent;

    #endregion

    #region Properties
    /// <summary>
    /// An explicit JsonPropertyName fixes the wire name, so a naming policy set in serializer
    /// options will not rename these properties.
    /// </summary>
    [JsonPropertyName("Id")]
    public int Id
    {
        get => _id;
        set => _id = value;
    }

    [JsonPropertyName("Name")]
    public string Name
    {
        get => _name;
        set => _name = value;
    }

    [JsonPropertyName("Description")]
    public string Description
    {
        get => _description;
        set => _description = value;
    }

    [JsonPropertyName("KeyPadInterval")]
    public int KeyPadInterval
    {
        get => _keyPadInterval;
        set => _keyPadInterval = value;
    }

    [JsonPropertyName("BackToBackInterferenceInterval")]
    public int BackToBackInterferenceInterval
    {
        get => _backToBackInterferenceInterval;
        set => _backToBackInterferenceInterval = value;
    }

    /// <summary>
    /// The value is stored and serialized as a single int. No individual bits are read or set here.
    /// </summary>
    [JsonPropertyName("BitField")]
    public int BitField
    {
        get => _bitField;
        set => _bitField = value;
    }

    [JsonPropertyName("IndexOnPanel")]
    public int IndexOnPanel
    {
        get => _indexOnPanel;
        set => _indexOnPanel = value;
    }

    /// <summary>
    /// The value is carried as raw text with no date parsing, so any string the JSON holds, or
    /// null, passes through unchanged.
    /// </summary>
    [JsonPropertyName("DeletedOn")]
    public string DeletedOn
    {
        get => _deletedOn;
        set => _deletedOn = value;
    }

    /// <summary>
    /// The setter stores null as given, and nothing here keeps an action and its ...Id property
    /// consistent with each other.
    /// </summary>
    [JsonPropertyName("ReaderAction")]
    public int? ReaderAction
    {
        get => _readerAction;
        set => _readerAction = value;
    }

    [JsonPropertyName("ReaderActionId")]
    public int? ReaderActionId
    {
        get => _readerActionId;
        set => _readerActionId = value;
    }

    /// <summary>
    /// The five ReaderTSAction pairs, numbered 0 to 4, follow the same pattern as ReaderAction.
    /// Each is an independent nullable property with no link to the others.
    /// </summary>
    [JsonPropertyName("ReaderTSAction0")]
    public int? ReaderTSAction0
    {
        get => _readerTSAction0;
        set => _readerTSAction0 = value;
    }

    [JsonPropertyName("ReaderTSAction0Id")]
    public int? ReaderTSAction0Id
    {
        get => _readerTSAction0Id;
        set => _readerTSAction0Id = value;
    }

    [JsonPropertyName("ReaderTSAction1")]
    public int? ReaderTSAction1
    {
        get => _readerTSAction1;
        set => _readerTSAction1 = value;
    }

    [JsonPropertyName("ReaderTSAction1Id")]
    public int? ReaderTSAction1Id
    {
        get => _readerTSAction1Id;
        set => _readerTSAction1Id = value;
    }

    [JsonPropertyName("ReaderTSAction2")]
    public int? ReaderTSAction2
    {
        get => _readerTSAction2;
        set => _readerTSAction2 = value;
    }

    [JsonPropertyName("ReaderTSAction2Id")]
    public int? ReaderTSAction2Id
    {
        get => _readerTSAction2Id;
        set => _readerTSAction2Id = value;
    }

    [JsonPropertyName("ReaderTSAction3")]
    public int? ReaderTSAction3
    {
        get => _readerTSAction3;
        set => _readerTSAction3 = value;
    }

    [JsonPropertyName("ReaderTSAction3Id")]
    public int? ReaderTSAction3Id
    {
        get => _readerTSAction3Id;
        set => _readerTSAction3Id = value;
    }

    [JsonPropertyName("ReaderTSAction4")]
    public int? ReaderTSAction4
    {
        get => _readerTSAction4;
        set => _readerTSAction4 = value;
    }

    [JsonPropertyName("ReaderTSAction4Id")]
    public int? ReaderTSAction4Id
    {
        get => _readerTSAction4Id;
        set => _readerTSAction4Id = value;
    }

    /// <summary>
    /// Indices 0 to 4 line up in name with ReaderTSAction0 to ReaderTSAction4. No code here ties
    /// the two sets together.
    /// </summary>
    [JsonPropertyName("SpecialActionCode0Val")]
    public int SpecialActionCode0Val
    {
        get => _specialActionCode0Val;
        set => _specialActionCode0Val = value;
    }

    [JsonPropertyName("SpecialActionCode1Val")]
    public int SpecialActionCode1Val
    {
        get => _specialActionCode1Val;
        set => _specialActionCode1Val = value;
    }

    [JsonPropertyName("SpecialActionCode2Val")]
    public int SpecialActionCode2Val
    {
        get => _specialActionCode2Val;
        set => _specialActionCode2Val = value;
    }

    [JsonPropertyName("SpecialActionCode3Val")]
    public int SpecialActionCode3Val
    {
        get => _specialActionCode3Val;
        set => _specialActionCode3Val = value;
    }

    [JsonPropertyName("SpecialActionCode4Val")]
    public int SpecialActionCode4Val
    {
        get => _specialActionCode4Val;
        set => _specialActionCode4Val = value;
    }

    [JsonPropertyName("TripleSwipeEnabled")]
    public bool TripleSwipeEnabled
    {
        get => _tripleSwipeEnabled;
        set => _tripleSwipeEnabled = value;
    }

    [JsonPropertyName("KeypadEnabled")]
    public bool KeypadEnabled
    {
        get => _keypadEnabled;
        set => _keypadEnabled = value;
    }

    [JsonPropertyName("BackToBackFilterEnabled")]
    public bool BackToBackFilterEnabled
    {
        get => _backToBackFilterEnabled;
        set => _backToBackFilterEnabled = value;
    }

    /// <summary>
    /// Nullable, so a reader without an area serializes this as JSON null instead of 0.
    /// </summary>
    [JsonPropertyName("AreaId")]
    public int? AreaId
    {
        get => _areaId;
        set => _areaId = value;
    }

    [JsonPropertyName("SameCardFilterInterval")]
    public int SameCardFilterInterval
    {
        get => _sameCardFilterInterval;
        set => _sameCardFilterInterval = value;
    }

    [JsonPropertyName("ReaderInputInterval")]
    public int ReaderInputInterval
    {
        get => _readerInputInterval;
        set => _readerInputInterval = value;
    }

    [JsonPropertyName("UserActionDisable")]
    public bool UserActionDisable
    {
        get => _userActionDisable;
        set => _userActionDisable = value;
    }

    [JsonPropertyName("ReaderActionValidUserOnly")]
    public bool ReaderActionValidUserOnly
    {
        get => _readerActionValidUserOnly;
        set => _readerActionValidUserOnly = value;
    }

    [JsonPropertyName("BlockKeypadAfter5Attempts")]
    public bool BlockKeypadAfter5Attempts
    {
        get => _blockKeypadAfter5Attempts;
        set => _blockKeypadAfter5Attempts = value;
    }

    /// <summary>
    /// Stored as a plain int. Nothing here checks it against the Parent object, so the two can
    /// disagree.
    /// </summary>
    [JsonPropertyName("ParentPanelId")]
    public int ParentPanelId
    {
        get => _parentPanelId;
        set => _parentPanelId = value;
    }

    [JsonPropertyName("CustomerId")]
    public int CustomerId
    {
        get => _customerId;
        set => _customerId = value;
    }

    /// <summary>
    /// Although its name ends in Id, this value is a string, not an int. Numeric JSON for it will
    /// not bind.
    /// </summary>
    [JsonPropertyName("PanelTypeId")]
    public string PanelTypeId
    {
        get => _panelTypeId;
        set => _panelTypeId = value;
    }

    /// <summary>
    /// JsonIgnore keeps this out of both serialization and deserialization. It still takes part in
    /// the record's equality, hashing and ToString output.
    /// </summary>
    [JsonIgnore]
    public IUnit? Parent
    {
        get => _parent;
        set => _parent = value;
    }

    #endregion
}
