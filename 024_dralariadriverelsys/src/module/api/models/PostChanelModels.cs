/*
 * Converts API request records for time zones, access levels and cards into XML-serializable
 * change entries. Each entry derives from ChangeItem, which carries the action code and an
 * optional list of device ids. Nested item classes hold the fields that XmlSerializer writes as
 * elements. The constructors copy API values into those fields, and small factories build a
 * round-the-clock time block.
 */
using System.Xml.Serialization;
using System.Xml;
using System;
using System.Collections.Generic;
using System.Linq;

namespace dralaria.driver.elsys.module.api.models;

#region Driver models
/// <summary>
/// Wraps one TimeBlockItem. The constructors that take an ApiAddTimeZone read only its Id and
/// Intervals; a block open at all times comes from CreateAlways instead.
/// </summary>
public class TimeBlockChangeItem : ChangeItem
{
    [XmlElement]
    public TimeBlockItem TimeBlock;

    public TimeBlockChangeItem() { }
    public TimeBlockChangeItem(ChangeActions action, ApiAddTimeZone tz) : base(action)
    {
        TimeBlock = new(tz);
    }
    public TimeBlockChangeItem(ChangeActions action, ApiAddTimeZone tz, List<int> devices) : base(action)
    {
        TimeBlock = new(tz);
        Devices = devices;
    }

    public static TimeBlockChangeItem CreateAlways(int id) =>
        new()
        {
            Action = ChangeActions.AddTB,
            TimeBlock = TimeBlockItem.CreateAlways(id)
        };
    /// <summary>
    /// Same as the single-argument CreateAlways, but also stores the given device list by
    /// reference; later changes to that list show up in this entry.
    /// </summary>
    public static TimeBlockChangeItem CreateAlways(int id, List<int> devices) =>
        new()
        {
            Action = ChangeActions.AddTB,
            TimeBlock = TimeBlockItem.CreateAlways(id),
            Devices = devices
        };

    public class TimeInterval
    {
        [XmlElement]
        public string StartTime;
        [XmlElement]
        public string EndTime;
        [XmlElement]
        public int ActiveDays;
        [XmlElement]
        public int ActiveHolidays;
        [XmlElement]
        public int Period;
        [XmlElement(DataType = "date")]
        public DateTime StartDate;
        [XmlElement(DataType = "date")]
        public DateTime EndDate;

        public TimeInterval() { }

        public TimeInterval(ApiTimeInterval interval)
        {
            // The "hh" specifier prints only the hours component of the TimeSpan and drops whole
            // days. For example, 08:30 becomes "08:30:00", while 1.02:30 becomes "02:30:00".
            StartTime = interval.Begin.ToString("hh\\:mm\\:ss");
            EndTime = interval.End.ToString("hh\\:mm\\:ss");
            // Keeps only the low seven bits of the mask. For example, 0xFF becomes 0x7F and 0x81
            // becomes 0x01.
            ActiveDays = interval.DayMask & 0x7f;       // на сервере в ТЧ только 7 дней недели
            ActiveHolidays = 0;                         // на сервере не реализовано
            // Sets all three low bits, giving 7, the same value CreateAlways uses.
            Period = 1 + 2 + 4;
            // With DataType "date", the serializer writes only the calendar date of MinValue, with
            // no time part.
            StartDate = DateTime.MinValue;              // на сервере не реализовано
            EndDate = DateTime.MinValue;                // на сервере не реализовано
        }
        /// <summary>
        /// One interval that spans the whole day on all seven days.
        /// </summary>
        public static TimeInterval CreateAlways() =>
            new()
            {
                StartTime = "00:00:00",
                EndTime = "23:59:59",
                ActiveDays = 0x7f,          // на сервере в ТЧ только 7 дней недели
                ActiveHolidays = 0,
                Period = 7,
                StartDate = DateTime.MinValue,
                EndDate = DateTime.MinValue
            };
    }
    /// <summary>
    /// TBID and TBNo always receive the same id, both here and in CreateAlways.
    /// </summary>
    public class TimeBlockItem
    {
        [XmlElement]
        public int TBID;
        [XmlElement]
        public int TBNo;
        [XmlArrayItem("TimeInterval")]
        public List<TimeInterval> TimeIntervals;
        public TimeBlockItem()
        {
        }
        /// <summary>
        /// Builds one TimeInterval per API interval, in the same order. An empty array gives an
        /// empty list, and a null Intervals array makes Select throw.
        /// </summary>
        public TimeBlockItem(ApiAddTimeZone tz)
        {
            TBID = tz.Id;
            TBNo = tz.Id;
            TimeIntervals = new();
            TimeIntervals.AddRange(tz.Intervals.Select(i => new TimeInterval(i)));
        }

        public static TimeBlockItem CreateAlways(int id) =>
            new()
            {
                TBID = id,
                TBNo = id,
                // 1 день для 24 часов
                TimeIntervals = [TimeInterval.CreateAlways()]
            };
    }
}

/// <summary>
/// Uses the UpdTB action with the same conversion as the base class, and attaches the device list.
/// </summary>
public class TimeBlockUpdate : TimeBlockChangeItem
{
    public TimeBlockUpdate() { }
    public TimeBlockUpdate(ApiAddTimeZone timezone, List<int> devices) : base(ChangeActions.UpdTB, timezone)
    {
        Devices = devices;
    }
}

/// <summary>
/// Links one time block to one reader inside an access level. TBNo and TBID are both set to the
/// time zone id.
/// </summary>
public class ALItem
{
    [XmlElement]
    public int TBNo;
    [XmlElement]
    public int TBID;
    [XmlElement]
    public int RdrID;
    public ALItem()
    {
    }
    public ALItem(int tb, int rdr)
    {
        TBNo = tb;
        TBID = tb;
        RdrID = rdr;
    }
}
public class AccessLevelChangeItem : ChangeItem
{
    [XmlElement]
    public AccessLevelItem AccessLevel;
    public AccessLevelChangeItem() { }
    public AccessLevelChangeItem(ChangeActions action) : base(action) { }
    public AccessLevelChangeItem(ChangeActions action, ApiAddLevel addLevel) : base(action)
    {
        AccessLevel = new(addLevel);
    }
    public class AccessLevelItem
    {
        [XmlElement]
        public int ALID;
        [XmlElement]
        public int ALNo;
        [XmlArrayItem("ALItem")]
        public List<ALItem> ALItems;
        public AccessLevelItem()
        {
        }
        /// <summary>
        /// Builds one ALItem per reader from its time zone and reader id. IsEverywhere is not read,
        /// and a null Readers array makes Select throw.
        /// </summary>
        public AccessLevelItem(ApiAddLevel addLevel)
        {
            var alItems = addLevel.Readers.Select(x => new ALItem(x.TimeZoneId, x.ReaderId)).ToList();
            ALID = addLevel.Id;
            ALNo = addLevel.Id;
            ALItems = alItems;
        }
    }
}

/// <summary>
/// The parameterless constructor already sets AddAL, so an instance built by hand or by
/// XmlSerializer carries that action.
/// </summary>
public class AccessLevelAddItem : AccessLevelChangeItem
{
    public AccessLevelAddItem() : base(ChangeActions.AddAL) { }
    public AccessLevelAddItem(ApiAddLevel level) : base(ChangeActions.AddAL, level) { }
    public AccessLevelAddItem(ApiAddLevel level, List<int> devices) : base(ChangeActions.AddAL, level)
    {
        Devices = devices;
    }
}
/// <summary>
/// The parameterless constructor already sets UpdAL. The other constructor converts the level the
/// same way the add item does.
/// </summary>
public class AccessLevelUpdateItem : AccessLevelChangeItem
{
    public AccessLevelUpdateItem() : base(ChangeActions.UpdAL) { }
    public AccessLevelUpdateItem(ApiAddLevel level, List<int> devices) : base(ChangeActions.UpdAL, level)
    {
        Devices = devices;
    }
}


public class CardChangeItem : ChangeItem
{
    /// <summary>
    /// На удаление не заполняем: делаем карту Expired
    /// на добавление заполняем, но поля ALNo может не быть, при этом используется DevParams
    /// </summary>
    [XmlElement]
    public CardItem Card;

    public CardChangeItem() { }

    /// <summary>
    /// Holds ID, Options, Priv and CardAction values, named like the fields of CardItem. Each entry
    /// is written as a DevParamsItem element.
    /// </summary>
    public class DevParamsItem
    {
        [XmlElement]
        public int ID;
        [XmlElement]
        public int Options;
        [XmlElement]
        public int Priv;
        [XmlElement]
        public int CardAction;

        public DevParamsItem()
        {
        }
    }
    public class CardItem
    {
        /// <summary>
        /// hexBinary makes the serializer write these bytes as a hex string.
        /// </summary>
        [XmlElement(DataType = "hexBinary")]
        public byte[] CardNo;
        /// <summary>
        /// Используется вместе с DevParams
        /// Есть DevParams - работает
        /// Нет DevParams - не работает
        /// </summary>
        [XmlElement]
        public int ALNo;
        [XmlElement]
        public int ALID;
        [XmlElement]
        public int PINCode;
        // обязательно указывать, если Options содержит coCardEnabledFromAftDate || coCardEnabledBeforeDate
        [XmlElement]
        public bool IsTmpCard;
        [XmlElement(DataType = "date")]
        public DateTime StartDate;
        [XmlElement(DataType = "date")]
        public DateTime EndDate;
        [XmlElement]
        public bool NoAPB;
        [XmlElement]
        public int Options;
        [XmlElement]
        public int Priv;
        [XmlElement]
        public int CardAction;
        [XmlArrayItem("DevParamsItem")]
        public List<DevParamsItem> DevParams;
        public CardItem()
        {
        }
        /// <summary>
        /// ALID and ALNo both come from AccessLevelId. DevParams starts empty, and Options takes
        /// the Mask value of the card's options.
        /// </summary>
        public CardItem(ApiAddCard card)
        {
            ALID = card.AccessLevelId;
            ALNo = card.AccessLevelId;
            CardAction = card.CardAction;
            // GetBytes returns bytes in host byte order, and reversing them on a little-endian
            // host puts the most significant byte first. For a four-byte code 0x01020304, the
            // bytes become 04 03 02 01 and then 01 02 03 04.
            CardNo = BitConverter.GetBytes(card.Code).Reverse().ToArray();
            DevParams = [];
            NoAPB = card.NoApb;
            Options = card.Options.Mask;
            PINCode = card.PinCode;
            Priv = card.Priv;
            IsTmpCard = card.IsTempCard;
            // A missing start date or end date falls back to DateTime.MinValue.
            StartDate = card.StartDate ?? DateTime.MinValue;
            EndDate = card.EndDate ?? DateTime.MinValue;
        }
    }
}
#endregion
