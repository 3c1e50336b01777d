using System.Collections.Generic;
using System.Linq;
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

public record RubezhTcoAp : RubezhTco
{
    /// <summary>Вид доступа: RFID; ГОСТ 26342-84 (код)</summary>
    public bool PassType { get; init; }

    /// <summary>Режим опознавания (Rubezh.FormTcoAp.cbState.SelectedIndex)</summary>
    public byte SignMode { get; init; }

    /// <summary>Режим работы, можно обращаться через псевдо-битовые поля</summary>
    public int WorkMode { get; init; }

    /// <summary>Внутренний датчик отключен</summary>
    public bool AlarmSensorDisable { get; init; }

    /// <summary>ДУ отключено</summary>
    public bool ExitButtonDisable { get; init; }

    /// <summary>Контроль доступа отключен</summary>
    public bool CheckPassRules { get; init; }

    /// <summary>Регистрировать события ТКО в журнале ПЦО</summary>
    public bool RegDoorEvents { get; init; }

    /// <summary>Код ТКО (RubezhTcoAp не имеет транслятора DoorCode, это поле не будет отображаться в конфигураторе)</summary>
    public uint DoorCode { get; init; }

    /// <summary>Название "Околошлейфовой (Внешней) зоны" (NearZoneName)</summary>
    public string NearZoneName { get; init; } = "";

    /// <summary>Дополнительный параметр конфигурации, проходная</summary>
    public bool Gate { get; init; }

    /// <summary>Дополнительный параметр конфигурации, снятие при пожаре</summary>
    public bool FireDeblocking { get; init; }

    /// <summary> Регистрировать проход при открытии дверей без предъявления
    /// кода ( если заблокировнно (RegDoorEvents)) (RegPassOnDoorOpen)</summary>
    public bool RegPassOnDoorOpen { get; init; }

    /// <summary>Контроль доступа по времени только при регистрации <see cref="Rubezh.Types.Config.CheckAccessTimingGroup"/> (CheckPassRulesOnlyReg)</summary>
    public bool CheckPassRulesOnlyReg { get; init; }

    /// <summary>Заблокировать проход при взломе (DisablePassOnForcing)</summary>
    public bool DisablePassOnForcing { get; init; }

    /// <summary>Бит 3 обязателен при обоих режимах, см. <see cref="WorkModes.REQUEST"/> и <see cref="WorkModes.PC"/></summary>
    protected bool WorkModeBit
    {
        get
        {
            var workMode = WorkMode;
            // Both REQUEST and PC set bit 3 of the first config byte; the modes differ only by the
            // direct-send bit in the second byte.
            if (workMode == WorkModes.REQUEST || workMode == WorkModes.PC)
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>Бит 3 обязателен при <see cref="WorkModes.MANUAL"/></summary>
    protected bool ManualPassBit => WorkMode == WorkModes.MANUAL;
    /// <summary>Бит 5 обязателен при <see cref="WorkModes.PC"/></summary>
    protected bool DirectSendIdCodeBit => WorkMode == WorkModes.PC;

    /// <summary>
    /// SignMode is shifted into bits 1-2 without masking, so a value above 3 would spill into the
    /// work-mode bit and beyond; parsing only ever yields 0..3.
    /// </summary>
    protected byte Config => (byte)((PassType ? 1 : 0) | (SignMode<<1) | (WorkModeBit ? 8 : 0) | (AlarmSensorDisable ? 0x10 : 0) | (ExitButtonDisable ? 0x20 : 0) | (CheckPassRules ? 0x40 : 0) | (RegDoorEvents ? 0x80 : 0));
    protected byte Config2 => (byte)((Gate ? 1 : 0) | (FireDeblocking ? 0x02 : 0) | (RegPassOnDoorOpen ? 0x04 : 0) | (ManualPassBit ? 0x08 : 0) | (CheckPassRulesOnlyReg ? 0x10 : 0) | (DirectSendIdCodeBit ? 0x20 : 0) | (DisablePassOnForcing ? 0x40 : 0));
    
    internal static class WorkModes
    {
        public const int AUTO = 0;
        public const int REQUEST = 1;
        public const int MANUAL = 2;
        public const int PC = 3;
    }

    public RubezhTcoAp() { }

    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected RubezhTcoAp(byte[] data) : base(data) { }

    public static bool TryParse(byte[] data, out RubezhTcoAp dto)
    {
        // 36 bytes are required because AutoResetTime is read from byte 35; shorter input yields
        // false with a null result.
        if (data.Length < 36)
        {
            dto = null;
            return false;
        }

        // Byte 20 holds the first config byte, bytes 21-24 the door code, 25-28 the near-zone name
        // and byte 29 the second config byte; GetRaw writes them in the same order.
        var config = data[20];
        var config2 = data[29];

        dto = new RubezhTcoAp(data)
        {
            PassType = (config & 0x01) == 0x01,
            SignMode = (byte)((config>>1) & 0x03),
            WorkMode = ToWorkMode(config, config2),
            AlarmSensorDisable = ((config >> 4) & 0x01) == 0x01,
            ExitButtonDisable = ((config >> 5) & 0x01) == 0x01,
            CheckPassRules = ((config >> 6) & 0x01) == 0x01,
            RegDoorEvents = ((config >> 7) & 0x01) == 0x01,
            DoorCode = RubezhBitConverter.ToUInt32(data, 21),
            NearZoneName = RubezhBitConverter.ToName(data, 25),
            Gate = (config2 & 0x01) == 0x01,
            FireDeblocking = ((config2 >> 1) & 0x01) == 0x01,
            RegPassOnDoorOpen = ((config2 >> 2) & 0x01) == 0x01,
            CheckPassRulesOnlyReg = ((config2 >> 4) & 0x01) == 0x01,
            DisablePassOnForcing = ((config2 >> 6) & 0x01) == 0x01,
        };
        
        return true;
        
        // The work mode has no field of its own in the data; it is rebuilt from three flag bits
        // spread across both config bytes.
        static int ToWorkMode(byte config, byte config2)
        {
            var workModeBit = (config >> 3) & 0x01;
            var manualBit = (config2 >> 3) & 0x01;
            var directSendBit = (config2 >> 5) & 0x01;

            if (workModeBit == 0 && manualBit == 0 && directSendBit == 0)
                return WorkModes.AUTO;

            // Иначе работаем дальше
            if (workModeBit == 1 && manualBit == 0 && directSendBit == 0)
                return WorkModes.REQUEST;
            
            if (workModeBit == 0 && manualBit == 1 && directSendBit == 0)
                return WorkModes.MANUAL;
            
            // PC is the only mode that sets two bits: bit 3 of the first config byte and bit 5 of
            // the second. Example: config 0x08 with config2 0x20 reads back as PC.
            if (workModeBit == 1 && manualBit == 0 && directSendBit == 1)
                return WorkModes.PC;
            
            // Any other bit combination, such as all three bits set, falls back to AUTO, so an
            // unexpected device value is rewritten as AUTO by GetRaw.
            return WorkModes.AUTO;
        }
    }

    /// <inheritdoc />
    public override IReadOnlyCollection<byte> GetRaw()
    {
        // Field order here must match the byte offsets that TryParse reads, and everything before
        // the checksum must total 35 bytes for the checksum range to be right.
        var dataList = new List<byte>(37);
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
        dataList.Add(Config);
        dataList.AddRange(RubezhBitConverter.GetBytes(DoorCode));
        dataList.AddRange(RubezhBitConverter.GetNameBytes(NearZoneName));
        dataList.Add(Config2);
        // Five zero bytes pad the record so that AutoResetTime ends up at the last checksummed
        // position, index 34.
        dataList.AddRange(Enumerable.Repeat<byte>(0, 5));
        dataList.Add(AutoResetTime);
        // The checksum covers only the first 35 bytes and is appended after them, so it is never
        // included in its own input.
        var crc = ProtocolUtils.GetCrc(dataList, 0, 35);
        dataList.AddRange(RubezhBitConverter.GetBytes(crc));
        return dataList;
    }
}
