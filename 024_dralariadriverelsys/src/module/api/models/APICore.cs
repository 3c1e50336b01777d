/*
 * Defines the XML-serialized base items of the API. Item stores its name, key, type and parent key
 * as attributes and exposes them through the APIItem members. IDItem adds a numeric ID that
 * becomes APIID, and Aggregate adds a device type and an address that becomes APIAddr.
 */
using System.Xml.Serialization;

namespace dralaria.driver.elsys.module.api.models;

public abstract class Item : APIItem
{
    [XmlAttribute]
    public string Name;

    [XmlAttribute]
    public int ItemKey;

    [XmlAttribute]
    public ItemTypes ItemType;

    [XmlAttribute]
    public int ParentItemKey;

    /// <summary>
    /// Both this and APIID throw unless a derived type overrides them.
    /// </summary>
    public virtual string InternalType => throw new Exception("API ID not suppoerted fir this object!");

    public virtual int APIID => throw new Exception("API ID not suppoerted fir this object!");

    public string APIName => Name;

    public virtual int APIAddr => 0;

    public ItemTypes APIType => ItemType;

    public override string ToString() => Name;
}

public abstract class IDItem : Item
{
    [XmlAttribute]
    public int ID;

    public override int APIID => ID;
}

public abstract class Aggregate : IDItem
{
    [XmlAttribute]
    public DevTypes DevType;

    [XmlAttribute]
    public int Addr;

    public override int APIAddr => Addr;
}
