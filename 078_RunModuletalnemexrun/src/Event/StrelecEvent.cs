using System;

namespace RunModule.talnemex_run.Event
{
#pragma warning disable CS8618
    /// <summary>
    /// Событие Стрельца
    /// </summary>
    internal class StrelecEvent
    {
        /// <summary>
        /// Время
        /// </summary>
        internal DateTime Time { get; private set; }

        /// <summary>
        /// Тип события
        /// </summary>
        internal string Type { get; private set; }

        /// <summary>
        /// Данные события
        /// </summary>
        internal StrelecEventData EventData { get; private set; }

        /// <summary>
        /// Конструктор события Стрелец
        /// </summary>
        /// <param name="time">Время</param>
        /// <param name="type">Тип события</param>
        /// <param name="eventData">Данные события</param>
        public StrelecEvent(DateTime time, string type, StrelecEventData eventData)
        {
            Time = time;
            Type = type;
            // Null data is replaced by a base instance whose Scheme is Unknown, so EventData is
            // never null. Callers tell the kind by Scheme or by the As* properties.
            EventData = eventData ?? new StrelecEventData();
        }

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The doubled braces produce literal braces, for example {time type {Scheme:Unknown}}.
            return $"{{{Time} {Type} {EventData}}}";
        }
    }

    /// <summary>
    /// Абстрактный класс для хранения адреса из события
    /// </summary>
    internal abstract class StrelecEventAbstractAddress
    {
        /// <summary>
        /// Тип адреса
        /// </summary>
        internal abstract AddressTypes AddressType { get; }

        /// <summary>
        /// Перевод в тип логического адреса
        /// </summary>
        internal StrelecEventLogicalAddress? AsLogicalAddress => this as StrelecEventLogicalAddress;

        /// <summary>
        /// Перевод в тип физического адреса
        /// </summary>
        internal StrelecEventPhysicalAddress? AsPhysicalAddress => this as StrelecEventPhysicalAddress;

        /// <summary>
        /// Перевод в тип физического адреса в режиме Pro/310Pro
        /// </summary>
        internal StrelecEventPhysicalAddressPro? AsPhysicalAddressPro => this as StrelecEventPhysicalAddressPro;

        /// <summary>
        /// Lets callers switch on the address kind. Each As* property returns null unless the
        /// instance is of that class.
        /// </summary>
        internal enum AddressTypes
        {
            Logical,
            Physical,
            PhysicalPro
        }
    }

    /// <summary>
    /// Класс для хранения данных события
    /// </summary>
    internal class StrelecEventData
    {
        /// <summary>
        /// Схема
        /// </summary>
        internal virtual Schemes Scheme
        {
            // The base class reports Unknown. Each subclass overrides this, so Scheme always
            // agrees with which As* property is non-null.
            get
            {
                return Schemes.Unknown;
            }
        }

        /// <summary>
        /// Хранится в схеме 1
        /// </summary>
        internal StrelecEventDataScheme1? AsScheme1 => this as StrelecEventDataScheme1;

        /// <summary>
        /// Хранится в схеме 2
        /// </summary>
        internal StrelecEventDataScheme2? AsScheme2 => this as StrelecEventDataScheme2;

        /// <summary>
        /// Хранится в схеме 3
        /// </summary>
        internal StrelecEventDataScheme3? AsScheme3 => this as StrelecEventDataScheme3;

        /// <summary>
        /// Схемы данных событий
        /// </summary>
        internal enum Schemes
        {
            Scheme1,
            Scheme2,
            Scheme3,
            Unknown
        }

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return $"{{Scheme:{Scheme}}}";
        }
    }

    /// <summary>
    /// Класс для хранения события схемы 1
    /// </summary>
    internal class StrelecEventDataScheme1 : StrelecEventData
    {
        /// <summary>
        /// Схема данных
        /// </summary>
        internal override Schemes Scheme
        {
            get
            {
                return Schemes.Scheme1;
            }
        }

        /// <summary>
        /// Адрес детектора
        /// </summary>
        internal StrelecEventAbstractAddress AddressDetector { get; private set; }

        /// <summary>
        /// Адрес девайса
        /// </summary>
        internal byte AddressDevice { get; private set; }

        /// <summary>
        /// Логический адрес раздела
        /// </summary>
        internal short AddressPartition { get; private set; }

        /// <summary>
        /// Тип девайса
        /// </summary>
        internal byte DeviceType { get; private set; }

        /// <summary>
        /// Конструктор события схемы 1
        /// </summary>
        /// <param name="address">Адрес</param>
        /// <param name="addressDevice">Адрес девайса</param>
        /// <param name="addressPartition">Логический адрес раздела</param>
        /// <param name="deviceType">Тип девайса</param>
        public StrelecEventDataScheme1(StrelecEventAbstractAddress address, byte addressDevice, short addressPartition, byte deviceType)
        {
            // A null address becomes logical address 0, so AddressDetector is never null after
            // construction. That default cannot be told apart from a real address 0.
            AddressDetector = address ?? new StrelecEventLogicalAddress(0);
            AddressDevice = addressDevice;
            // In this scheme the partition address is logical, while schemes 2 and 3 carry a
            // physical one.
            AddressPartition = addressPartition;
            DeviceType = deviceType;
        }

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return $"{{Scheme:{Scheme} Address:{AddressDetector} AddressDevice:{AddressDevice} AddressPartition:{AddressPartition} DeviceType:{DeviceType}}}";
        }
    }

    /// <summary>
    /// Класс для хранения события схемы 2
    /// </summary>
    internal class StrelecEventDataScheme2 : StrelecEventData
    {
        /// <summary>
        /// Схема данных
        /// </summary>
        internal override Schemes Scheme
        {
            // Scheme 2 has a user but no detector address. Unlike scheme 1, its properties can be
            // changed after construction.
            get
            {
                return Schemes.Scheme2;
            }
        }

        /// <summary>
        /// Пользователь локальный
        /// </summary>
        internal bool IsLocalUser { get; set; }

        /// <summary>
        /// Пользователь
        /// </summary>
        internal short User { get; set; }

        /// <summary>
        /// Адрес девайса
        /// </summary>
        internal byte AddressDevice { get; set; }

        /// <summary>
        /// Физический адрес раздела
        /// </summary>
        internal short AddressPartition { get; set; }

        /// <summary>
        /// Тип девайса
        /// </summary>
        internal byte DeviceType { get; set; }

        /// <summary>
        /// Конструктор события схемы 2
        /// </summary>
        /// <param name="isLocalUser">Пользователь локальный</param>
        /// <param name="user">Пользователь</param>
        /// <param name="addressDevice">Адрес прибора</param>
        /// <param name="addressPartition">Физический адрес раздела</param>
        /// <param name="deviceType">Тип прибора</param>
        public StrelecEventDataScheme2(bool isLocalUser, short user, byte addressDevice, short addressPartition, byte deviceType)
        {
            IsLocalUser = isLocalUser;
            User = user;
            AddressDevice = addressDevice;
            // A physical partition address, unlike scheme 1's logical one.
            AddressPartition = addressPartition;
            DeviceType = deviceType;
        }

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return $"{{Scheme:{Scheme} IsLocalUser:{IsLocalUser} User:{User} AddressDevice:{AddressDevice} AddressPartition:{AddressPartition} DeviceType:{DeviceType}}}";
        }
    }

    /// <summary>
    /// Класс для хранения события схемы 3
    /// </summary>
    internal class StrelecEventDataScheme3 : StrelecEventData
    {
        /// <summary>
        /// Схема данных
        /// </summary>
        internal override Schemes Scheme
        {
            get
            {
                return Schemes.Scheme3;
            }
        }

        /// <summary>
        /// Адрес детектора
        /// </summary>
        internal StrelecEventAbstractAddress AddressDetector { get; set; }

        /// <summary>
        /// Адрес девайса
        /// </summary>
        internal byte AddressDevice { get; set; }

        /// <summary>
        /// Физический адрес раздела
        /// </summary>
        internal short AddressPartition { get; set; }

        /// <summary>
        /// Тип девайса
        /// </summary>
        internal byte DeviceType { get; set; }

        /// <summary>
        /// Пользователь локальный
        /// </summary>
        internal bool IsLocalUser { get; set; }

        /// <summary>
        /// Пользователь
        /// </summary>
        internal short User { get; set; }

        /// <summary>
        /// Конструктор события схемы 3
        /// </summary>
        /// <param name="address">Адрес прибора</param>
        /// <param name="addressDevice">Адрес устройства</param>
        /// <param name="addressPartition">Физический адрес раздела</param>
        /// <param name="deviceType">Тип прибора</param>
        /// <param name="isLocalUser">Пользователь локальный</param>
        /// <param name="user">Пользователь</param>
        public StrelecEventDataScheme3(StrelecEventAbstractAddress address, byte addressDevice, short addressPartition, byte deviceType, bool isLocalUser, short user)
        {
            // The same null-to-logical-0 default as scheme 1, so AddressDetector starts non-null.
            // Its public setter can still assign null later.
            AddressDetector = address ?? new StrelecEventLogicalAddress(0);
            AddressDevice = addressDevice;
            AddressPartition = addressPartition;
            DeviceType = deviceType;
            IsLocalUser = isLocalUser;
            User = user;
        }

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return $"{{Scheme:{Scheme} Address:{AddressDetector} AddressDevice:{AddressDevice} AddressPartition:{AddressPartition} DeviceType:{DeviceType} IsLocalUser:{IsLocalUser} User:{User}}}";
        }
    }

    /// <summary>
    /// Класс для хранения логического адреса
    /// </summary>
    internal class StrelecEventLogicalAddress : StrelecEventAbstractAddress
    {
        /// <summary>
        /// Тип адреса
        /// </summary>
        internal override AddressTypes AddressType
        {
            get
            {
                return AddressTypes.Logical;
            }
        }

        /// <summary>
        /// Адрес
        /// </summary>
        internal ushort Address { get; private set; }

        /// <summary>
        /// Конструктор логического адреса для событий
        /// </summary>
        /// <param name="address">адрес</param>
        public StrelecEventLogicalAddress(ushort address)
        {
            // A ushort, unlike the byte device addresses in the event data.
            Address = address;
        }

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return $"{{AddressType:{AddressType} Address:{Address}}}";
        }
    }
#pragma warning restore
}
