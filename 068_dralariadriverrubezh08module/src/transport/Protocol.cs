/*
 * Collects the numeric codes used by the transport layer as nested enums in one static class, with
 * no logic of its own. BaseCommands holds the top-level command codes. The other enums hold
 * sub-command and type codes whose small values repeat from enum to enum, so a number has meaning
 * only together with its enum type. Return codes and two flag sets, read bit by bit, complete the
 * set. Some enums are declared byte, ushort or uint; those without a declared type default to int.
 */
namespace dralaria.driver.rubezh_08.module.transport;

#pragma warning disable

public static class Protocol
{
    /// <summary>
    /// Codes run without gaps from 0x80 to 0x99, so each fits one byte with the high bit set. No
    /// byte below 0x80 is a member.
    /// </summary>
    public enum BaseCommands : byte
    {
        GETVERSION = 0x80,
        GETSTATEWORD = 0x81,
        GETSCREEN = 0x82,
        CONSOLEOUT = 0x83,
        CONFIGOBJECT = 0x84,
        GETOBJECTSTATE = 0x85,
        GETPROTOCOLRECORD = 0x86,
        TCOCONTROL = 0x87,
        TCOMULTCONTROL = 0x88,
        CLOCK = 0x89,
        GETCONTROLLICENCE = 0x8A,
        BCPSOUNDOFF = 0x8B,
        GETUSERIDENTIFIER = 0x8C,
        WOLGETPROTOCOLRECORD = 0x8D,
        WOLTCOCONTROL = 0x8E,
        WOLTCOMULTCONTROL = 0x8F,
        GETEXTPROTOCOLRECORD = 0x90,
        WOLGETEXTPROTOCOLRECORD = 0x91,
        OBJECTDOACTION = 0x92,
        TCOARRAYCONTROL = 0x93,
        SOVACONTROL = 0x94,
        GETBCPINFO = 0x95,
        GETSYSTEMERROR = 0x96,
        GETUSERIDCODEBUFFER = 0x97,
        GETNET2BCPSTATE = 0x98,
        GETRUBICONRPTSEATOFFIRE = 0x99,
    }

    /// <summary>
    /// Values 0x01 and 0x02 reappear with the same names in TCOGetStateCommands and
    /// UserGetStateCommands, so a raw byte can only be read once the enum it belongs to is known.
    /// </summary>
    public enum SUGetStateCommands : byte
    {
        CMD_SIMPLEOBJECT = 0x01,
        CMD_MARKEDOBJECT = 0x02,
        CMD_SKAU01REQUESTPW4 = 0x03,
        CMD_SKAU01REQUESTDUST = 0x04,
        CMD_SKAU01GETPW4 = 0x05,
        CMD_SKAU01GETDUST = 0x06,
    }

    /// <summary>
    /// Odd codes are the SIMPLE variants and even codes the MARKED ones: 0x03 and 0x04 pair up, as
    /// do 0x05 and 0x06, 0x07 and 0x08, and 0x09 and 0x0A. A change to one member of a pair should
    /// keep that parity.
    /// </summary>
    public enum TCOGetStateCommands : byte
    {
        CMD_SIMPLEOBJECT = 0x01,
        CMD_MARKEDOBJECT = 0x02,
        VALUECMD_SIMPLEOBJECT = 0x03,
        VALUECMD_MARKEDOBJECT = 0x04,
        CMD_ARRAYSIMPLEOBJECTS = 0x05,
        CMD_MARKEDOBJECTS = 0x06,
        VALUECMD_ARRAYSIMPLEOBJECTS = 0x07,
        VALUECMD_MARKEDOBJECTS = 0x08,
        ANALOGVALUECMD_ARRAYSIMPLEOBJECT = 0x09,
        ANALOGVALUECMD_ARRAYMARKEDOBJECT = 0x0A,
    }

    /// <summary>
    /// Follows the same odd-simple, even-marked pattern as TCOGetStateCommands but with only four
    /// codes, so CMD_ARRAYSIMPLEOBJECTS is 3 here and 5 there.
    /// </summary>
    public enum UserGetStateCommands : byte
    {
        CMD_SIMPLEOBJECT = 0x01,
        CMD_MARKEDOBJECT = 0x02,
        CMD_ARRAYSIMPLEOBJECTS = 0x03,
        CMD_ARRAYMARKEDOBJECT = 0x04,
    }

    /// <summary>
    /// This and every config enum that follows, through BCPCfgCommands, declares no underlying
    /// type, so its values are int and need an explicit cast to become a byte. REQUESTLIST is 2
    /// here, not 6 as in most of the other config enums.
    /// </summary>
    public enum InstructionCfgCommands
    {
        CREATE = 1,
        REQUESTLIST = 2,
    }

    /// <summary>
    /// Uses the layout shared with ScriptCfgCommands, NamesCfgCommands and UserCfgCommands: CREATE
    /// is 1, DELETEALL is 4 and REQUESTLIST is 6.
    /// </summary>
    public enum GroupCfgCommands
    {
        CREATE = 1,
        CHANGE = 2,
        DELETE = 3,
        DELETEALL = 4,
        REQUEST = 5,
        REQUESTLIST = 6,
    }

    public enum ScriptCfgCommands
    {
        CREATE = 1,
        CHANGE = 2,
        DELETE = 3,
        DELETEALL = 4,
        REQUEST = 5,
        REQUESTLIST = 6,
    }

    /// <summary>
    /// DELETEWITHTCO takes 4 and shifts the rest up by one: DELETEALL becomes 5, REQUEST 6 and
    /// REQUESTLIST 7. A GroupCfgCommands REQUESTLIST value of 6, reused for a zone, would therefore
    /// mean REQUEST.
    /// </summary>
    public enum ZoneCfgCommands
    {
        CREATE = 1,
        CHANGE = 2,
        DELETE = 3,
        DELETEWITHTCO = 4,
        DELETEALL = 5,
        REQUEST = 6,
        REQUESTLIST = 7,
    }

    /// <summary>
    /// Codes 1 to 6 match the GroupCfgCommands layout. Codes 7 to 22 add change and request pairs
    /// named after RubegHardwareTypes members (BIS01, SKAU01, PPD01, R020, SKU01), begin and end
    /// codes for config mode, and three KA2 codes.
    /// </summary>
    public enum SuCfgCommands
    {
        CREATE = 1,
        CHANGE = 2,
        DELETE = 3,
        DELETEALL = 4,
        REQUEST = 5,
        REQUESTLIST = 6,
        BIS01CHANGE = 7,
        BIS01REQUEST = 8,
        REQUESTNUMBER = 9,
        SKAU01CHANGE = 10,
        SKAU01REQUEST = 11,
        CONFIGMODEBEGIN = 12,
        CONFIGMODEEND = 13,
        PPD01CHANGE = 14,
        PPD01REQUEST = 15,
        R020CHANGE = 16,
        R020REQUEST = 17,
        SKU01CHANGE = 18,
        SKU01REQUEST = 19,
        KA2WRITEFILE = 20,
        KA2READFILE = 21,
        KA2GETDATA = 22,
    }

    /// <summary>
    /// Has no DELETEALL: REQUEST is 4, OWNERZONEREQUESTLIST 5 and REQUESTLIST 6. A value of 4 here
    /// does not mean DELETEALL as it does in GroupCfgCommands.
    /// </summary>
    public enum TcoCfgCommands
    {
        CREATE = 1,
        CHANGE = 2,
        DELETE = 3,
        REQUEST = 4,
        OWNERZONEREQUESTLIST = 5,
        REQUESTLIST = 6,
    }

    public enum NamesCfgCommands
    {
        CREATE = 1,
        CHANGE = 2,
        DELETE = 3,
        DELETEALL = 4,
        REQUEST = 5,
        REQUESTLIST = 6,
    }

    public enum UserCfgCommands
    {
        CREATE = 1,
        CHANGE = 2,
        DELETE = 3,
        DELETEALL = 4,
        REQUEST = 5,
        REQUESTLIST = 6,
    }

    /// <summary>
    /// Create and change each come as a FIRST/NEXT pair (1 and 2, then 3 and 4), so DELETE starts
    /// at 5. TimeZoneCfgCommands is numbered the same way.
    /// </summary>
    public enum LevelCfgCommands
    {
        CREATEFIRSTRIGHTS = 1,
        CREATENEXTRIGHTS = 2,
        CHANGEFIRSTRIGHTS = 3,
        CHANGENEXTRIGHTS = 4,
        DELETE = 5,
        DELETEALL = 6,
        REQUESTLIST = 7,
    }

    /// <summary>
    /// Every value matches LevelCfgCommands, so only the enum type keeps a timezone code apart from
    /// a level code.
    /// </summary>
    public enum TimeZoneCfgCommands
    {
        CREATEFIRSTTI = 1,
        CREATENEXTTI = 2,
        CHANGEFIRSTTI = 3,
        CHANGENEXTTI = 4,
        DELETE = 5,
        DELETEALL = 6,
        REQUESTLIST = 7,
    }

    /// <summary>
    /// Holds just CHANGE (1) and REQUEST (2); it has no create or delete code.
    /// </summary>
    public enum BCPCfgCommands
    {
        CHANGE = 1,
        REQUEST = 2,
    }

    /// <summary>
    /// Values run from 0x01 to 0x0F but skip 0x0C, so a byte inside that range is not always a
    /// member.
    /// </summary>
    public enum BCPDiscreteObjects : byte
    {
        ACCESSDATA = 0x01,
        PRINTERDATA = 0x02,
        PCDATA = 0x03,
        TRAINDATA = 0x04,
        CUSTOMTRAINDATA1 = 0x05,
        CUSTOMTRAINDATA2 = 0x06,
        RNETDATA = 0x07,
        USERIDRECORDDATA = 0x08,
        COMMONSETTINGS = 0x09,
        FORCINGPINCODE = 0x0A,
        ANALOGSENSOR = 0x0B,
        ETHERNET = 0x0D,
        EXTSETTINGS = 0x0E,
        NET2BCP = 0x0F,
    }

    /// <summary>
    /// Internal, so it is visible only inside this assembly, unlike the public enums around it.
    /// </summary>
    internal enum Operators : byte
    {
        EVENT = 0x01,
        CONDITION = 0x02,
        ACTION = 0x03,
    }

    /// <summary>
    /// Byte codes 1 to 3; the same numbers mean other things in the config enums above.
    /// </summary>
    public enum SystemClockCommands : byte
    {
        GET = 0x01,
        SET = 0x02,
        SYNC = 0x03
    }

    /// <summary>
    /// Backed by ushort, with OK as 0, which is also the default value of an uninitialized
    /// ReturnCodes field. Codes 1 to 59 run in sequence. Casting an unlisted number to this type
    /// gives an unnamed value and throws no exception.
    /// </summary>
    public enum ReturnCodes : ushort
    {
        OK = 0,
        NOTFOUND = 1,
        NDDETACHED = 2,
        NDCONNECTLOST = 3,
        NOTRIGHTS = 4,
        ZONENOTFOUND = 5,
        HWNOTFOUND = 6,
        UNKNOWTCOTYPE = 7,
        UNKNOWACTION = 8,
        ALREADYEXECUTED = 9,
        ERRORHWTYPE = 10,
        USERNOTFOUND = 11,
        USERLOCKED = 12,
        USERLIFITIMEEXCEED = 13,
        AUTHORIZATIONERROR = 14,
        BLOCKED = 15,
        NOTREADY = 16,
        NOTREADYFORARM = 17,
        TRAINWITHOUTLATCH = 18,
        DETACHED = 19,
        DAMAGED = 20,
        ALREADYRUNNED = 21,
        CONVERSIONFAULT = 22,
        NOTFREEMEMORY = 23,
        INVALIDVALUE = 24,
        ALREADYEXIST = 25,
        ERROROBJECTTYPE = 26,
        UNKNOWCOMMAND = 27,
        RELATEDTCOEXIST = 28,
        NOTFREEEXTENDEDMEMORY = 29,
        ENDOFOBJECTLIST = 30,
        NONEWPROTOCOLRECORDS = 31,
        NOCONFIGURED = 32,
        LBCONNECTLOST = 33,
        UNKNOWERROR = 34,
        RSPHEADERNOTFOUND = 35,
        REMOTEOPERATORNOTFOUND = 36,
        REMOTEOPERATORERRORTYPE = 37,
        REMOTECONSOLEDISABLED = 38,
        ERRORZONENUMBER = 39,
        REMOTECONFIGDISABLED = 40,
        REMOTECONTROLDISABLED = 41,
        REMOTEOPERATORERRORTYPE2 = 42,
        DISABLECONTROLFROMNOOWNTERMINAL = 43,
        NOTEXECUTED = 44,
        ERRORCLOCKSET = 45,
        PROTOCOLLICENCEMISSING = 46,
        CONTROLLICENCEMISSING = 47,
        UNKNOWUSERREQUEST = 48,
        TCONOTFOUND = 49,
        TCOALARM24HOURSTYPE = 50,
        BUSY = 51,
        APBERROR = 52,
        DISABLEACTIONFROMPREPROCESSSERVICE = 53,
        BOOTLOADERFAULT = 54,
        DISABLEMANUALCONTROL = 55,
        POWERFAILURE = 56,
        NBCPNOTFOUND = 57,
        HARDWARETROUBLE = 58,
        HARDWAREINUSE = 59,
        /// <summary>
        /// 0xFFFF (65535) is the largest ushort and sits far from the sequential codes, so new
        /// codes added after 59 will not collide with it.
        /// </summary>
        LINKLOST = 0xFFFF,
    }

    /// <summary>
    /// Only two byte codes, 1 and 2.
    /// </summary>
    public enum TCOControlActons : byte
    {
        TERMINALHWINDCONTROL = 1,
        ALARMREMOTETEST = 2,
    }

    /// <summary>
    /// Each of the sixteen members is a single bit from 0x0001 to 0x8000, so every bit of the
    /// ushort has a name and several can be set at once. For example, 0x0024 is TCOSTATECHANGE |
    /// USERSTATECHANGE, and each flag is tested with its own bitwise AND.
    /// </summary>
    [Flags]
    public enum StatesWord : ushort
    {
        DISPLAYCHANGE = 0x01,
        NDSTATECHANGE = 0x02,
        TCOSTATECHANGE = 0x04,
        PROTOCOL = 0x08,
        IDENTIFIERREADY = 0x0010,
        USERSTATECHANGE = 0x0020,
        SKAU01DATAREADY = 0x0040,
        TCOANALOGSTATECHANGE = 0x0080,
        SOVALOUDSPEAKEXT = 0x0100,
        SOVALOUDSPEAKINT = 0x0200,
        SOVAPHONESTATION = 0x0400,
        SYSTEMERROR = 0x0800,
        USERIDCODEBUFFER = 0x1000,
        NET2BCPSTATECHANG = 0x2000,
        RUBICONRPTSEATOFFIRE = 0x4000,
        KA2DATAREADY = 0x8000,
    }

    /// <summary>
    /// Zero is ANY, so a default-initialized TCOTypes field reads as ANY.
    /// </summary>
    public enum TCOTypes : byte
    {
        ANY = 0, //Любой, только для фильтра
        ALARM = 1, //Охранный (с отдельными входом на открывание двери)
        PANIC = 2, //Тревожный
        FIRE = 3, //Пожарный
        TECHNO = 4, //Технологический
        ED = 5, //Электроуправляемый замок
        AP = 6, //Без поста охраны (с отдельными входом на открывание двери)
        TERMINAL = 7, //Охранно-пожарный, технологический (дверь не мониторится)
        SLUICE = 8, //Охранно-пожарный дверь с ЭУЗ
        ASPT = 9, //Автоматическая система пожаротушения
    }

    /// <summary>
    /// Byte codes 0 to 67 with no gaps; NOT is 0, which is also what an uninitialized field holds.
    /// </summary>
    public enum RubegHardwareTypes : byte
    {
        NOT = 0,
        BCP = 1,
        BRA03 = 2,
        SK01 = 3,
        NCTRAIN01 = 4,
        UPS07 = 5,
        CRD02 = 6,
        NCLB01 = 7,
        NCED01 = 8,
        NCTRAIN02 = 9,
        NCCRD01 = 10,
        CRD02K = 11,
        PUO02 = 12,
        PU02 = 13,
        BIS01 = 14,
        BCP060 = 15,
        NCTRAIN03 = 16,
        NCTRAIN04 = 17,
        SKAU01 = 18,
        SKUSK01R = 19,
        PU03 = 20,
        BOS250 = 21,
        MICROS102 = 22,
        PPO01 = 23,
        SKUP01 = 24,
        PPD01 = 25,
        SKAS01 = 26,
        NCED02 = 27,
        SKVA01 = 28,
        R020 = 29,
        DKTP = 30,
        PUO03 = 31,
        SKU01 = 32,
        SKASH = 33,
        PPKPRUBICON = 34,
        BIU = 35,
        KA2RUBICON = 36,
        SKKB = 37,
        MBPSD01 = 38,
        MBPKR03 = 39,
        MBPDU01 = 40,
        KD2RUBICON = 41,
        SKPI01 = 42,
        KA1RUBICONMICRO = 43,
        KA2RUBICONMINI = 44,
        CONTACTID = 45,
        KRLADOGA = 46,
        PUO03R = 47,
        TENZOM = 48,
        KA1ADAPTER = 49,
        NEVOD = 50,
        UPS08 = 51,
        ATBI01 = 52,
        BREX = 53,
        NCED06 = 54,
        OMEGAPRISMA = 55,
        OMEGAIMPULS = 56,
        SKAS06 = 57,
        NCTRAIN01_16 = 58,
        IDPKR01D = 59,
        BIS02 = 60,
        MICROS101 = 61,
        SKAS06MODULE = 62,
        MBPSF04 = 63,
        KA2 = 64,
        SHKU = 65,
        SKAU03 = 66,
        KA3 = 67,
    }

    /// <summary>
    /// Codes 0 to 16 run in sequence, then OWNERBCP jumps to 100, so the set is not contiguous.
    /// </summary>
    public enum RubegObjectTypes : byte
    {
        NOT = 0,
        ZONE = 1,
        TCO = 2,
        HARDWARE = 3,
        USER = 4,
        SYSTEMCLOCK = 5,
        RSPROGRAM = 6,
        RSVARIABLE = 7,
        SOUND = 8,
        TCOGROUP = 9,
        TIMEZONE = 10,
        ACCESSLEVEL = 11,
        SPECIALDATES = 12,
        RSINSTRUCTION = 13,
        RNAME = 14,
        GSMTERMINAL = 15,
        USER_MESSAGE = 16,
        OWNERBCP = 100,
    }

    /// <summary>
    /// Sequential byte codes 0 to 38, with NOT as 0.
    /// </summary>
    public enum RubegParamTypes : byte
    {
        NOT = 0,
        USER = 1,
        SYSTEM = 2,
        SYSERR = 3,
        RUBEGSCRIPT = 4,
        NCLBDATA = 5,
        PC = 6,
        OPERATOR = 7,
        CONSOLEOPERATOR = 8,
        TCOHARDWARETROUBLECODE = 9,
        PCOPERATOR = 10,
        PCCHECKEDOPERATOR = 11,
        SLUICEDOOR = 12,
        SLUICEOPERATOR = 13,
        TRAINSTATE = 14,
        GUEST = 15,
        SK01UDBR = 16,
        SKUSK01RINPUTS = 17,
        BCPSPECIALEVENT = 18,
        TRAINDETAIL = 19,
        USERCOMMAND = 20,
        OUT = 21,
        OUTDETAIL = 22,
        ASPTSDU = 23,
        ASPTWEIGHT = 24,
        PPD01 = 25,
        ASPTDOORSENSOR = 26,
        ASPTNOTIFIER = 27,
        SOVATONESIGNALDURATION = 28,
        SYSINFO = 29,
        R020HWELEMENT = 30,
        PCCONNECTTYPE = 31,
        FALSEALARM = 32,
        NETWORKBCP = 33,
        REMOTETESTFAULT = 34,
        PPO01 = 35,
        PPO01EXTERNALINPUT = 36,
        ASPTEXTERNALINPUT = 37,
        SKU01HWELEMENT = 38,
    }

    /// <summary>
    /// This internal flag set over uint names bits 0 to 26 (0x00000001 to 0x04000000) and leaves
    /// the top five bits unnamed. Rights combine with the | operator: for example, RIGHTS_VIEW |
    /// RIGHTS_ALARMARM | RIGHTS_ALARMDISARM is 0x0000000D. Because EMPTY is 0, Enum.HasFlag(EMPTY)
    /// returns true for any value, so a value with no rights has to be detected by comparing it
    /// with EMPTY.
    /// </summary>
    [Flags]
    internal enum RightOption : uint
    {
        EMPTY = 0x00000000, //Пустые права доступа
        RIGHTS_VIEW = 0x00000001, //Наблюдение за состоянием объектов
        RIGHTS_TCORESTORE = 0x00000002, //Восстановление дискретов
        RIGHTS_ALARMARM = 0x00000004, //Взятие объектов под охрану
        RIGHTS_ALARMDISARM = 0x00000008, //Снятие объектов с охраны
        RIGHTS_EDON = 0x00000010, //Включение объектов УЭЗ
        RIGHTS_EDOFF = 0x00000020, //Отключение объектов УЭЗ
        RIGHTS_APIN = 0x00000040, //Впуск по кнопке без входа (ложный вход)
        RIGHTS_APLOCKOPEN = 0x00000080, //Восстановление ложного входа
        RIGHTS_APBLOCK = 0x00000100, //Блокировка мониторинга обьекта
        RIGHTS_APDEBLOCK = 0x00000200, //Деблокировка  мониторинга обьекта
        RIGHTS_APRESET = 0x00000400, //Возврат АБП в исходное состояние
        RIGHTS_ALARMRESETTRAIN = 0x00000800, //Квитирование состояния "ТРЕВОГА"
        RIGHTS_ALARMBYPASS = 0x00001000, //Обход контроля входа в охраняемую зону
        RIGHTS_FIRERESETTRAIN = 0x00002000, //Квитирование состояния "ПОЖАР"
        RIGHTS_PANICRESETTRAIN = 0x00004000, //Квитирование состояния "ТРЕВОГА ТАНГЕНТЫ"
        RIGHTS_INFOEVENTS = 0x00008000, //Просмотр информационных событий
        RIGHTS_TERMINALBLOCK = 0x00010000, //Блокировка/деблокировка мониторинга ОПС15(ОПТЕ15)
        RIGHTS_TERMINALRESET = 0x00020000, //Возврат ОПС15/ОПТЕ15 в исходное состояние
        RIGHTS_TERMINALWORK = 0x00040000, //Перевод ОПС15 в режим настройки/работы
        RIGHTS_TERMINALREQUEST = 0x00080000, //Опрос ОПС15/ОПТЕ15 о версии и наличии карт
        RIGHTS_APOUT =
            0x00100000, //Разовый выход (без выхода) из помещения с проверкой закрытия двери и задержкой включения ДУ
        RIGHTS_ASPTAUTOMATICON = 0x00200000, //Перевести автоматическую систему пожаротушения в автоматический режим 
        RIGHTS_ASPTAUTOMATICOFF = 0x00400000, //Перевести автоматическую систему пожаротушения в неавтоматический режим 
        RIGHTS_ASPTREMOTESTART =
            0x00800000, //Дистанционный запуск автоматической системы пожаротушения в режим пожаротушения, установленный на пусковом устройстве и отмена запуска
        RIGHTS_ASPTCANCELSTART = 0x01000000, //Отменить запуск автоматической системы пожаротушения
        RIGHTS_ASPTRESET =
            0x02000000, //Квитировать запуск автоматической системы пожаротушения в режим пожаротушения.
        RIGHTS_PANICTEST = 0x04000000, //Проверка тревожной сигнализации (тревожной кнопки)
    }
}
