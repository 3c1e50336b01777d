using System.Collections.Generic;
using System.Linq;
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

public record RubezhTcoAlarm : RubezhTco
{
    /// <summary>Взятие защиты по пропуску</summary>
    public bool TrainLatch { get; init; }

    /// <summary>Можно снять с охраны без подтверждения постановки</summary>
    public bool DisarmWithoutPcnOff { get; init; }

    /// <summary>Включить свой ответ на команду ИУ (для терминалов)</summary>
    public bool OwnTerminal { get; init; }

    /// <summary>Регистрировать событие Не готов при взятии/снятии</summary>
    public bool NotReadyRegEvent { get; init; }

    /// <summary>Разрешить тестирование по пропуску</summary>
    public bool RemoteTestEnable { get; init; }

    /// <summary>Задержка перехода в режим «Норма» после взятия</summary>
    public bool SetReadyStateDelay { get; init; }

    /// <summary>Время задержки входа</summary>
    public byte DelayIn { get; init; }

    /// <summary>Время задержки выхода</summary>
    public byte DelayOut { get; init; }

    /// <summary>Номер группы только для взятия</summary>
    public byte AlarmGroup { get; init; }

    /// <summary>Тип взятия по пропуску: 0 Вкл/Выкл; 1 Только взятие; 2 Только снятие.</summary>
    public byte TrainType { get; init; }

    /// <summary>Автоматическое взятие группы</summary>
    public byte AutoGroup { get; init; }

    /// <summary>Номер группы только для снятия</summary>
    public byte AlarmGroup2 { get; init; }

    /// <summary>Пароль тестирования по пропуску</summary>
    public ushort RTestEdid { get; init; }

    /// <summary>Время тестирования по пропуску</summary>
    public byte TestTime { get; init; }

    /// <summary>Время автоматического взятия на охрану</summary>
    public byte AutoArmTime { get; init; }

    /// <summary>
    /// Only bits 0-5 are used; bits 6 and 7 are always written as zero, so any values they had on
    /// read are not kept.
    /// </summary>
    protected byte AlarmConfig => (byte)((TrainLatch ? 1 : 0) | (DisarmWithoutPcnOff ? 0x02 : 0) | (OwnTerminal ? 0x04 : 0) | (NotReadyRegEvent ? 0x08 : 0) | (RemoteTestEnable ? 0x10 : 0) | (SetReadyStateDelay ? 0x20 : 0));

    public RubezhTcoAlarm() { }

    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected RubezhTcoAlarm(byte[] data) : base(data) { }

    /// <summary>
    /// Извлечение дополнительного конфигурационного параметра из данных, полученных при конфигурировании. 
    /// </summary>
    public static bool TryParse(byte[] data, out RubezhTcoAlarm dto)
    {
        // At least 36 bytes are required; shorter input yields false and a null result.
        if (data.Length < 36)
        {
            dto = null;
            return false;
        }
        
        // The alarm zone uses byte 20 for its own flag set, so the same offset has a different
        // meaning than in the access point.
        var config = data[20];

        dto = new RubezhTcoAlarm(data)
        {
            TrainLatch = (config & 0x01) == 0x01,
            DisarmWithoutPcnOff = ((config >> 1) & 0x01) == 0x01,
            OwnTerminal = ((config >> 2) & 0x01) == 0x01,
            NotReadyRegEvent = ((config >> 3) & 0x01) == 0x01,
            RemoteTestEnable = ((config >> 4) & 0x01) == 0x01,
            SetReadyStateDelay = ((config >> 5) & 0x01) == 0x01,
            DelayIn = data[21],
            DelayOut = data[22],
            AlarmGroup = data[23],
            TrainType = data[24],
            AutoGroup = data[25],
            AlarmGroup2 = data[26],
            RTestEdid = RubezhBitConverter.ToUInt16(data, 27),
            TestTime = data[29],
            AutoArmTime = data[30],
        };
        return true;
    }
    
    /// <inheritdoc />
    public override IReadOnlyCollection<byte> GetRaw()
    {
        // Field order must match the offsets read in TryParse. Unlike the access point, this
        // record gets no checksum appended.
        var dataList = new List<byte>(36);
        dataList.AddRange(RubezhBitConverter.GetBytes(Serial));
        dataList.AddRange(RubezhBitConverter.GetBytes(Id));
        dataList.Add(Type);
        dataList.AddRange(RubezhBitConverter.GetNameBytes(Name));
        dataList.Add(NamePtr);
        dataList.Add(Flags);
        dataList.AddRange(RubezhBitConverter.GetNameBytes(RltZoneName));
        dataList.Add(Group);
        dataList.Add(HidType);
        dataList.AddRange(RubezhBitConverter.GetBytes(HidSerial));
        dataList.Add(HwElement);
        dataList.Add(AlarmConfig);
        dataList.Add(DelayIn);
        dataList.Add(DelayOut);
        dataList.Add(AlarmGroup);
        dataList.Add(TrainType);
        dataList.Add(AutoGroup);
        dataList.Add(AlarmGroup2);
        dataList.AddRange(RubezhBitConverter.GetBytes(RTestEdid));
        dataList.Add(TestTime);
        dataList.Add(AutoArmTime);
        // Four zero bytes fill the gap between AutoArmTime and AutoResetTime.
        dataList.AddRange(Enumerable.Repeat<byte>(0, 4));
        dataList.Add(AutoResetTime);
        return dataList;
    }
}
