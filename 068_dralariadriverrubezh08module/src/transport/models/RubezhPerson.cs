using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// Сотрудник Рубеж
/// </summary>
public readonly record struct RubezhPerson
{
    /// <summary>
    /// Флаги
    /// </summary>
    /// <remarks>
    /// Биты числа
    /// Биты 0 (Удалён) - биты определяющие удален ли сотрудник из базы. 
    /// Биты 1 (Идентификатор не дублируется) - биты определяющие дублируется ли идентификатор данные перехода на новую версию, данное поле поддерживается начиная с версии 1.2.11.49.
    /// Биты 2-3 (Состояние) - биты определяют состояние карты.
    ///      0 - проходить ТС по пропуску
    ///      1 - блокировать
    ///      2 - проходить при любом тревожном состоянии
    ///      3 - проходить точно по пропуску - если пропуск считывается при взятии на охрану, с которой связан является ли с ошибкой, если считывается при снятии не важно, с котрой связан является ошибкой, но с какой связан может обнулиться.
    /// Биты 4-7 - не задействованы
    /// </remarks>
    public byte Flags { get; init; }


    /// <summary>
    /// Идентификатор (Рубеж3)
    /// </summary>
    public ushort Id { get; init; }


    /// <summary>
    /// Тип карты
    /// </summary>
    /// <code>
    /// 0 - Конверт
    ///    Формат:
    ///        RFID,F1-F16, A1-A4, CRC, ..| 
    /// 1 - Магнитная полоса Соккарда
    /// 2 - Wiegrand H10301
    /// Данные параметры считывания являются комбинированными атрибутами для карт Em-Marine и Mifare, устанавливаются при необходимости аппаратного преобразования кода.
    ///        Бит0 - определяет преобразовывать ли код карты до 2х байт
    ///        Бит1 - определяет с какого байта брать данные (для карт Mifare) 0 - блок 4 байт т.е. карта классический вариант идентификатора. 1 - сектор 1 блок 0 байт
    ///        Бит2 - определяет обрабатывать ли первой парой ключей к карте, если бита нет то второй, если и там не подходит то считается частота - 125.
    ///         
    /// 3 - код карты пришел с контроллера по485 (только для Рубеж-СПО)
    /// 4 - код карты пришел с контроллера по485 (только для Рубеж-СПО)
    /// 9 - код карты пришел с контроллера по485 (только для Рубеж-СПО)
    /// </code>
    public byte CardType { get; init; }

    /// <summary>
    /// Номер карты
    /// </summary>
    public ulong Card { get; init; }


    /// <summary>
    /// Пин код
    /// </summary>
    public uint Pin { get; init; }


    /// <summary>
    /// Доступ 1
    /// </summary>
    public byte Al1 { get; init; }


    /// <summary>
    /// Проверка по правилам
    /// </summary>
    public byte CheckRules { get; init; }


    /// <summary>
    /// Персональная зона
    /// </summary>
    public string OwnZone { get; init; }


    /// <summary>
    /// Время жизни
    /// </summary>
    public uint LifeTime { get; init; }


    /// <summary>
    /// BCP интервал
    /// </summary>
    public byte BcpTz { get; init; }


    /// <summary>
    /// Доступ 2
    /// </summary>
    public byte Al2 { get; init; }


    /// <summary>
    /// Расписание персональной зоны
    /// </summary>
    public byte OwnZoneTz { get; init; }


    /// <summary>
    /// Вес карты
    /// </summary>
    public byte Weight { get; init; }


    /// <summary>
    /// Имеет достаточное количество элементов для обработки
    /// </summary>
    public static bool TryParse(byte[] data, out RubezhPerson dto)
    {
        // The block is 30 bytes: flags, id at 1-2, card type at 3, card at 4-11, PIN at 12-15, two
        // access bytes at 16-17, zone name at 18-21, lifetime at 22-25 and four single bytes at
        // 26-29. Longer arrays are accepted and only these bytes are read.
        if (data.Length < 30)
        {
            dto = default;

            return false;
        }

        dto = new RubezhPerson
        {
            Flags = data[0],

            Id = RubezhBitConverter.ToUInt16(data, 1),

            CardType = data[3],

            Card = RubezhBitConverter.ToUInt64(data, 4),

            Pin = RubezhBitConverter.ToUInt32(data, 12),

            Al1 = data[16],

            CheckRules = data[17],

            OwnZone = RubezhBitConverter.ToName(data, 18),

            LifeTime = RubezhBitConverter.ToUInt32(data, 22),

            BcpTz = data[26],

            Al2 = data[27],

            OwnZoneTz = data[28],

            Weight = data[29],
        };

        return true;
    }

    /// <summary>
    /// Формирует "сырые" данные для передачи через протокол
    /// </summary>
    public IReadOnlyCollection<byte> GetRaw()
    {
        var buffer = new List<byte>(30)
        {
            Flags,
        };


        // The order and widths below must follow the offsets used in TryParse; changing a field's
        // type shifts every field after it.
        buffer.AddRange(RubezhBitConverter.GetBytes(Id));
        buffer.Add(CardType);
        // The card number takes eight bytes, offsets 4-11, after the one-byte card type.
        buffer.AddRange(RubezhBitConverter.GetBytes(Card));
        buffer.AddRange(RubezhBitConverter.GetBytes(Pin));
        buffer.Add(Al1);
        buffer.Add(CheckRules);

        // The zone name must take exactly four bytes, offsets 18-21, so that LifeTime lands at
        // offset 22.
        buffer.AddRange(RubezhBitConverter.GetNameBytes(OwnZone));

        buffer.AddRange(RubezhBitConverter.GetBytes(LifeTime));
        buffer.Add(BcpTz);
        buffer.Add(Al2);
        buffer.Add(OwnZoneTz);
        buffer.Add(Weight);

        return buffer;
    }
}
