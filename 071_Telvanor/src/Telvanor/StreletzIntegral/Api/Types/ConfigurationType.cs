using System.ComponentModel;
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types;

/// <summary>
/// Дискриминатор устройства (параметр «Тип») для GetConfigurationCommand.
/// </summary>
public enum ConfigurationType
{
    /// <summary>Ikar-R (извещатель ИК беспроводной)</summary>
    [Description("Ikar-R: IR wireless detector")]
    IkarR_IRWirelessDetector = 3,

    /// <summary>Ikar-5R (извещатель ИК беспроводной с IPR)</summary>
    [Description("Ikar-5R: IR wireless detector with pet immunity")]
    Ikar5R_IRWirelessDetectorPetImmunity = 4,

    /// <summary>Telvanor-R (извещатель микроволновой беспроводной)</summary>
    [Description("Telvanor-R: Microwave wireless detector")]
    TelvanorR_MicrowaveWirelessDetector = 5,

    /// <summary>Ikar-ShR (извещатель ИК беспроводной с шторкой)</summary>
    [Description("Ikar-ShR: IR wireless curtain detector")]
    IkarShR_IRWirelessCurtainDetector = 6,

    /// <summary>Avrora-R (извещатель дымо/тепловой беспроводной)</summary>
    [Description("Avrora-R: Smoke/heat wireless detector")]
    AvroraR_SmokeHeatWirelessDetector = 7,

    /// <summary>Avrora-DTR (извещатель комбинированный беспроводной)</summary>
    [Description("Avrora-DTR: Combined wireless detector")]
    AvroraDTR_CombinedWirelessDetector = 8,

    /// <summary>Avrora-DR (извещатель дымовой беспроводной)</summary>
    [Description("Avrora-DR: Smoke wireless detector")]
    AvroraDR_SmokeWirelessDetector = 9,

    /// <summary>Avrora-TR (извещатель тепловой беспроводной)</summary>
    [Description("Avrora-TR: Heat wireless detector")]
    AvroraTR_HeatWirelessDetector = 10,

    /// <summary>Amur-R (извещатель дымовой линейный беспроводной)</summary>
    [Description("Amur-R: Linear smoke wireless detector")]
    AmurR_LinearSmokeWirelessDetector = 11,

    /// <summary>Plamya-R (извещатель пожарный открытого пламени)</summary>
    [Description("Plamya-R: Open flame fire detector")]
    PlamyaR_OpenFlameFireDetector = 12,

    /// <summary>RIG (извещатель магнитоконтактный беспроводной)</summary>
    [Description("RIG: Magnetic contact wireless detector")]
    RIG_MagneticContactWirelessDetector = 13,

    /// <summary>Voda-R (извещатель технологический протечки воды беспроводный)</summary>
    [Description("Voda-R: Technological water leak wireless detector")]
    VodaR_WaterLeakWirelessDetector = 14,

    /// <summary>Gradus-R (извещатель технологический температуры беспроводный)</summary>
    [Description("Gradus-R: Technological temperature wireless detector")]
    GradusR_TemperatureWirelessDetector = 15,

    /// <summary>Optex-R (извещатель уличный Optex/Takex инфракрасный)</summary>
    [Description("Optex-R: Optex/Takex outdoor infrared detector")]
    OptexR_OutdoorInfraredDetector = 16,

    /// <summary>USGS-R (детектор загазованности АВУС-КОМБИ)</summary>
    [Description("USGS-R: AVUS-KOMBI gas leak detector")]
    USGSR_GasLeakDetectorAvusKombi = 17,

    /// <summary>RBU (пульт управления брелок)</summary>
    [Description("RBU: Remote control keyfob")]
    RBU_RemoteControlKeyfob = 18,

    /// <summary>Knopka-R (устройство управления кнопка)</summary>
    [Description("Knopka-R: Control button")]
    KnopkaR_ControlButton = 19,

    /// <summary>IPR-R (извещатель пожарный дымовой ручной беспроводной)</summary>
    [Description("IPR-R: Manual call point wireless fire detector")]
    IPRR_ManualCallPointWirelessFireDetector = 20,

    /// <summary>IPR-RV (извещатель пожарный дымовой ручной взрывозащищённый беспроводной)</summary>
    [Description("IPR-RV: Explosion-proof manual call point wireless fire detector")]
    IPRRV_ExplosionProofManualCallPointWirelessFireDetector = 21,

    /// <summary>IB-R (блок выносной исполнительный беспроводной) v.1</summary>
    [Description("IB-R: Executive block wireless v.1")]
    IBR_ExecutiveBlockWirelessV1 = 22,

    /// <summary>Arfa-R (извещатель акустический разбития стекла беспроводный)</summary>
    [Description("Arfa-R: Acoustic glass break wireless detector")]
    ArfaR_AcousticGlassBreakWirelessDetector = 23,

    /// <summary>Arfa-2R (извещатель акустический разбития стекла беспроводный)</summary>
    [Description("Arfa-2R: Acoustic glass break wireless detector")]
    Arfa2R_AcousticGlassBreakWirelessDetector = 24,

    /// <summary>PU-R (панель управления стрелец беспроводная)</summary>
    [Description("PU-R: Wireless control panel")]
    PUR_WirelessControlPanel = 25,

    /// <summary>PUP-R (панель управления стрелец пожарная беспроводная)</summary>
    [Description("PUP-R: Wireless fire control panel")]
    PUPR_WirelessFireControlPanel = 27,

    /// <summary>PUL-R (панель управления локальная беспроводнаяя)</summary>
    [Description("PUL-R: Wireless local control panel")]
    PULR_WirelessLocalControlPanel = 28,

    /// <summary>IB-R v.2 (блок выносной исполнительный беспроводной) v.2</summary>
    [Description("IB-R v.2: Executive block wireless v.2")]
    IBR_V2_ExecutiveBlockWirelessV2 = 30,

    /// <summary>Sirena-R (оповещатель беспроводной)</summary>
    [Description("Sirena-R: Wireless sounder")]
    SirenaR_WirelessSounder = 31,

    /// <summary>Sirena-R v.2 (оповещатель беспроводной)</summary>
    [Description("Sirena-R v.2: Wireless sounder v.2")]
    SirenaR_V2_WirelessSounderV2 = 33,

    /// <summary>Avrora-DSR (извещатель дымовой пожарный с оповещением беспроводной)</summary>
    [Description("Avrora-DSR: Smoke fire detector with notification")]
    AvroraDSR_SmokeFireDetectorWithNotification = 34,

    /// <summary>IB-R v.3 (блок выносной исполнительный беспроводной) v.3</summary>
    [Description("IB-R v.3: Executive block wireless v.3")]
    IBR_V3_ExecutiveBlockWirelessV3 = 35,

    /// <summary>Orfey-R (оповещатель голосовой беспроводной)</summary>
    [Description("Orfey-R: Wireless voice annunciator")]
    OrfeyR_WirelessVoiceAnnunciator = 41,

    /// <summary>Orfey-R(+TR) (оповещатель стрелец-оповещатель голосовой беспроводной)</summary>
    [Description("Orfey-R(+TR): Wireless voice annunciator (with radio transmission capability)")]
    OrfeyR_TR_WirelessVoiceAnnunciatorWithRadioTransmission = 42,

    /// <summary>Orfey-RU (оповещатель голосовой уличный беспроводной)</summary>
    [Description("Orfey-RU: Outdoor wireless voice annunciator")]
    OrfeyRU_OutdoorWirelessVoiceAnnunciator = 43,

    /// <summary>Braslet-R (устройство оповещения персонала беспроводное)</summary>
    [Description("Braslet-R: Wireless personal notification device")]
    BrasletR_WirelessPersonalNotificationDevice = 44,

    /// <summary>Tablo-R (панель табло светодиодная беспроводная)</summary>
    [Description("Tablo-R: Wireless LED display panel")]
    TabloR_WirelessLEDDisplayPanel = 45,

    /// <summary>Avrora-DOR (извещатель дымовой пожарный с оповещением голосовым беспроводной)</summary>
    [Description("Avrora-DOR: Smoke fire detector with voice notification")]
    AvroraDOR_SmokeFireDetectorWithVoiceNotification = 46,

    /// <summary>BUK-R (блок контроля и управления стрелец беспроводной)</summary>
    [Description("BUK-R: Wireless control and monitoring unit")]
    BUKR_WirelessControlAndMonitoringUnit = 47,

    /// <summary>Avrora-DTI ed. 2 (извещатель комбинированный адресно-аналоговый)</summary>
    [Description("Avrora-DTI ed. 2: Combined addressable-analog detector")]
    AvroraDTI_Ed2_CombinedAddressableAnalogDetector = 51,

    /// <summary>Avrora-DI ed. 2 (извещатель дымовой адресно-аналоговый)</summary>
    [Description("Avrora-DI ed. 2: Smoke addressable-analog detector")]
    AvroraDI_Ed2_SmokeAddressableAnalogDetector = 52,

    /// <summary>Avrora-TI ed. 2 (извещатель тепловой адресно-аналоговый)</summary>
    [Description("Avrora-TI ed. 2: Heat addressable-analog detector")]
    AvroraTI_Ed2_HeatAddressableAnalogDetector = 53,

    /// <summary>Avrora-TI-V (извещатель тепловой максимальный адресно-аналоговый)</summary>
    [Description("Avrora-TI-V: Maximum heat addressable-analog detector")]
    AvroraTIV_MaximumHeatAddressableAnalogDetector = 54,

    /// <summary>Ikar-5I (извещатель ИК адресный с IPR)</summary>
    [Description("Ikar-5I: Addressable IR detector with pet immunity")]
    Ikar5I_AddressableIRDetectorPetImmunity = 56,

    /// <summary>Shtora-I (извещатель ИК адресный штора)</summary>
    [Description("Shtora-I: Addressable IR curtain detector")]
    ShtoraI_AddressableIRCurtainDetector = 57,

    /// <summary>Arfa-I (извещатель акустический адресный поверхностный)</summary>
    [Description("Arfa-I: Addressable surface acoustic detector")]
    ArfaI_AddressableSurfaceAcousticDetector = 58,

    /// <summary>МВ-I (модуль ввода адресный)</summary>
    [Description("MV-I: Addressable input module")]
    MVI_AddressableInputModule = 61,

    /// <summary>ИПР-I ed. 2 / УДП-I (извещатель пожарный ручной адресный)</summary>
    [Description("IPR-I ed. 2 / UDP-I: Addressable manual fire detector")]
    IPRI_Ed2_UDPI_AddressableManualFireDetector = 62,

    /// <summary>РИГ-I / МВ1-I (извещатель магнитоконтактный адресный)</summary>
    [Description("RIG-I / MV1-I: Addressable magnetic contact detector")]
    RIGI_MV1I_AddressableMagneticContactDetector = 63,

    /// <summary>МИ-I (модуль исполнительный адресный с контролем выхода)</summary>
    [Description("MI-I: Addressable executive module with supervised output")]
    MII_AddressableExecutiveModuleSupervisedOutput = 64,

    /// <summary>МР-I (модуль исполнительный адресный с релейным выходом)</summary>
    [Description("MR-I: Addressable executive module with relay output")]
    MRI_AddressableExecutiveModuleRelayOutput = 65,

    /// <summary>Sirena-I (оповещатель звуковой адресный)</summary>
    [Description("Sirena-I: Addressable sounder")]
    SirenaI_AddressableSounder = 66,

    /// <summary>ИБ1-I (блок выносной исполнительный)</summary>
    [Description("IB1-I: Executive block")]
    IB1I_ExecutiveBlock = 67,

    /// <summary>РРОП-I (контроллер устройств беспроводных)</summary>
    [Description("RROP-I: Wireless device controller")]
    RROPI_WirelessDeviceController = 68,

    /// <summary>БСЛ240-I (контроллер линии адресный)</summary>
    [Description("BSL240-I: Addressable line controller")]
    BSL240I_AddressableLineController = 69,

    /// <summary>Блок ШС8-I (блок сигнализационных линий)</summary>
    [Description("BShS8-I: Signaling loop unit")]
    BShS8I_SignalingLoopUnit = 70,

    /// <summary>БР4-I ed. 1 (блок реле мощный 4-х канальный)</summary>
    [Description("BR4-I ed.1: Four power relay unit")]
    BR4I_Ed1_FourPowerRelayUnit = 72,

    /// <summary>БР4-I ed. 2 (блок реле сигнальный 4-х канальный)</summary>
    [Description("BR4-I ed.2: Four signal relay unit")]
    BR4I_Ed2_FourSignalRelayUnit = 73,

    /// <summary>БР3-I (блок управления автоматикой пожарной)</summary>
    [Description("BR3-I: Fire automation control unit")]
    BR3I_FireAutomationControlUnit = 74,

    /// <summary>Старт-I (устройство пожаротушения)</summary>
    [Description("Start-I: Fire extinguishing device")]
    StartI_FireExtinguishingDevice = 75,

    /// <summary>Орфей-I (устройство оповещения)</summary>
    [Description("Orfey-I: Notification device")]
    OrfeyI_NotificationDevice = 76,

    /// <summary>ПС-I (пульт сегментный)</summary>
    [Description("PS-I: Segment control panel")]
    PSI_SegmentControlPanel = 77,

    /// <summary>ПУП-С1/ПУПТ-С1</summary>
    [Description("PUP-S1/PUPT-S1: PUP-S1/PUPT-S1")]
    PUPS1_PUPTS1 = 79,

    /// <summary>БИ32-I (блок индикации состояния зон 32-х)</summary>
    [Description("BI32-I: 32-zone status indication unit")]
    BI32I_32ZoneStatusIndicationUnit = 80,

    /// <summary>БПИ-РС-I (преобразователь интерфейсов RS-фигуры-232)</summary>
    [Description("BPI RS-I: RS-232 interface converter unit")]
    BPIRSI_RS232InterfaceConverterUnit = 83,

    /// <summary>Most-I (Мост-I)</summary>
    [Description("Most-I: Most-I (Bridge-I)")]
    MostI_BridgeI = 84,

    /// <summary>Echelon U.10 (сетевой интерфейс Echelon U.10 USB)</summary>
    [Description("Echelon U.10: Echelon U.10 USB network interface")]
    EchelonU10_USBNetworkInterface = 85,

    /// <summary>Echelon i.Lon10/100/600 (сетевой интерфейс i.LON Ethernet)</summary>
    [Description("Echelon i.Lon10/100/600: i.LON Ethernet network interface")]
    EcheloniLon_EthernetNetworkInterface = 86,

    /// <summary>ПП-I (ретранслятор интерфейса S2)</summary>
    [Description("PP-I: S2 interface repeater PP-I")]
    PPI_S2InterfaceRepeater = 87,

    /// <summary>Tandem IP-I (объектовое устройство Ethernet/GRPS)</summary>
    [Description("Tandem IP-I: Object device with Ethernet/GPRS channels")]
    TandemIPI_ObjectDeviceEthernetGPRS = 88,

    /// <summary>Объектовая станция</summary>
    [Description("Objektovaya stantsiya: Transceiver object station of wireless notification transmission system")]
    ObjektovayaStantsiya_TransceiverObjectStation = 89,

    /// <summary>КСГ РРОП-I (контроллер устройств беспроводных)</summary>
    [Description("KSG RROP-I: Wireless device controller (KSG)")]
    KSGRROPI_WirelessDeviceControllerKSG = 91,

    /// <summary>КСГ Блок ШС8-I (блок сигнализационных линий)</summary>
    [Description("KSG BShS8-I: Signaling loop unit (KSG)")]
    KSGBShS8I_SignalingLoopUnitKSG = 92,

    /// <summary>РРОП (расширитель радиоканальный)</summary>
    [Description("RROP: Radio expander")]
    RROP_RadioExpander = 95,

    /// <summary>РРОП-I (Расширитель радио)</summary>
    [Description("RROP-I (Radio expander): Radio expander")]
    RROPI_RadioExpander = 96,

    /// <summary>РРОП-М (расширитель радиоканальный)</summary>
    [Description("RROP-M: Radio expander")]
    RROPM_RadioExpander = 97,

    /// <summary>РРП (расширитель радиоканальный)</summary>
    [Description("RRP: Radio expander")]
    RRP_RadioExpander = 98,

    /// <summary>Система (домен 99)</summary>
    [Description("System (domain 99): System with a unique domain number")]
    System_Domain99 = 99,

    /// <summary>Система (домен 101)</summary>
    [Description("System (domain 101): System with a unique domain number")]
    System_Domain101 = 101,

    /// <summary>Сегмент</summary>
    [Description("Segment: System segment")]
    SystemSegment = 102,

    /// <summary>Локальная зона (103)</summary>
    [Description("Local Zone (103): Local zone")]
    LocalZone103 = 103,

    /// <summary>Зона</summary>
    [Description("Zone: Zone")]
    Zone = 104,

    /// <summary>Группа зон (105)</summary>
    [Description("Zone Group (105): Zone group")]
    ZoneGroup105 = 105,

    /// <summary>Группа выходов с индивидуальными настройками</summary>
    [Description("Output Group with individual settings: Output group with individual settings for each output")]
    OutputGroupIndividualSettings = 106,

    /// <summary>Пользователь (107)</summary>
    [Description("User (107): User")]
    User107 = 107,

    /// <summary>Группа пользователей (108)</summary>
    [Description("User Group (108): User group")]
    UserGroup108 = 108,

    /// <summary>Зона оповещения</summary>
    [Description("Notification Zone: Notification zone")]
    NotificationZone = 109,

    /// <summary>Локальная зона (110)</summary>
    [Description("Local Zone (110): Local zone")]
    LocalZone110 = 110,

    /// <summary>Локальная зона (111)</summary>
    [Description("Local Zone (111): Local zone")]
    LocalZone111 = 111,

    /// <summary>Зона автоматики пожарной (112)</summary>
    [Description("Fire Automation Zone (112): Fire automation zone")]
    FireAutomationZone112 = 112,

    /// <summary>Группа зон автоматики пожарной</summary>
    [Description("FA Zone Group: Fire automation zone group")]
    FAZoneGroup = 113,

    /// <summary>Сигнальная линия (114)</summary>
    [Description("Signaling Loop (114): Signaling loop")]
    SignalingLoop114 = 114,

    /// <summary>Реле (115)</summary>
    [Description("Relay (115): Relay")]
    Relay115 = 115,

    /// <summary>Реле (116)</summary>
    [Description("Relay (116): Relay")]
    Relay116 = 116,

    /// <summary>Локальная зона (118)</summary>
    [Description("Local Zone (118): Local zone")]
    LocalZone118 = 118,

    /// <summary>Реле (121)</summary>
    [Description("Relay (121): Relay")]
    Relay121 = 121,

    /// <summary>Открытый коллектор (ZO)</summary>
    [Description("Open Collector (ZO): Open collector (ZO - Sounder Output)")]
    OpenCollectorZO = 122,

    /// <summary>Открытый коллектор (SO)</summary>
    [Description("Open Collector (SO): Open collector (SO - Light Output)")]
    OpenCollectorSO = 123,

    /// <summary>Пользователь (127)</summary>
    [Description("User (127): User")]
    User127 = 127,

    /// <summary>Группа пользователей (128)</summary>
    [Description("User Group (128): User group")]
    UserGroup128 = 128,

    /// <summary>Реле (132)</summary>
    [Description("Relay (132): Relay")]
    Relay132 = 132,

    /// <summary>Вход ОНД (133)</summary>
    [Description("FLT Input (133): FLT Input (Fault Input)")]
    FLTInput133 = 133,

    /// <summary>Сигнальная линия (142)</summary>
    [Description("Signaling Loop (142): Signaling loop")]
    SignalingLoop142 = 142,

    /// <summary>Группа пользователей системы</summary>
    [Description("System User Group: System user group")]
    SystemUserGroup = 147,

    /// <summary>Группа зон (155)</summary>
    [Description("Zone Group (155): Zone group")]
    ZoneGroup155 = 155,

    /// <summary>РРОП2 (Расширитель Радио Расширенный)</summary>
    [Description("RROP2: Radio expander")]
    RROP2_RadioExpander = 156,

    /// <summary>БУ32-I (блок управления и индикации 32-х зонный)</summary>
    [Description("BU32-I: 32-zone indication and control unit")]
    BU32I_32ZoneIndicationAndControlUnit = 157,

    /// <summary>Открытый коллектор (SO) РРОП2</summary>
    [Description("Open Collector (SO) RROP2: Open collector (SO - Light Output)")]
    OpenCollectorSO_RROP2 = 159,

    /// <summary>Открытый коллектор (ZO) РРОП2</summary>
    [Description("Open Collector (ZO) RROP2: Open collector (ZO - Sounder Output)")]
    OpenCollectorZO_RROP2 = 160,

    /// <summary>ШС1 РРОП2</summary>
    [Description("ShS1 RROP2: ShS1 (Signaling Loop 1 for RROP2)")]
    ShS1_RROP2_SignalingLoop1 = 161,

    /// <summary>ШС2 РРОП2</summary>
    [Description("ShS2 RROP2: ShS2 (Signaling Loop 2 for RROP2)")]
    ShS2_RROP2_SignalingLoop2 = 162,

    /// <summary>Амур-I</summary>
    [Description("Amur-I: Amur-I")]
    AmurI = 163,

    /// <summary>БУПА-I (блок управления автоматикой пожарной)</summary>
    [Description("BUPA-I: Fire automation control unit")]
    BUPAI_FireAutomationControlUnit = 165,

    /// <summary>СК-Р (считыватель бесконтактных карт)</summary>
    [Description("SK-R: Contactless card reader")]
    SKR_ContactlessCardReader = 167,

    /// <summary>WEB-I (сервер доступа WEB-I)</summary>
    [Description("WEB-I: WEB-I access server")]
    WEBI_AccessServer = 169,

    /// <summary>Реле (170)</summary>
    [Description("Relay (170): Relay")]
    Relay170 = 170,

    /// <summary>РРОП-М2 (расширитель радиоканальный)</summary>
    [Description("RROP-M2: Radio expander")]
    RROPM2_RadioExpander = 179,

    /// <summary>ПС-I2 (пульт сегментный)</summary>
    [Description("PS-I2: Segment control panel")]
    PSI2_SegmentControlPanel = 180,

    /// <summary>УСТП (устройство сопряжения цифрового протокола)</summary>
    [Description("USTsP: Digital protocol interface device")]
    USTsP_DigitalProtocolInterfaceDevice = 181,

    /// <summary>Шлейф DOOR (шлейф контроля состояния двери)</summary>
    [Description("Door Loop: Door status monitoring loop (DOOR)")]
    DoorLoop = 182,

    /// <summary>Шлейф LncCon ОТВ (шлейф контроля состояния ОТВ)</summary>
    [Description("OTV Output Loop: OTV (Extinguishing Agent Output) monitoring loop (LncCon)")]
    OTVOutputLoop = 183,

    /// <summary>Шлейф MNL (шлейф ручного запуска)</summary>
    [Description("Remote Start Loop: Remote start loop (MNL)")]
    RemoteStartLoop = 184,

    /// <summary>ШС (Пожар) (шлейф сигнализации пожарный)</summary>
    [Description("ShS (Fire): Fire alarm loop")]
    ShS_FireAlarmLoop = 185,

    /// <summary>Шлейф FLT АУП (шлейф контроля неисправности АУП)</summary>
    [Description("AUP Fault Loop: AUP (Automatic Fire Extinguishing) fault monitoring loop (FLT)")]
    AUPFaultLoop = 186,

    /// <summary>Локальная зона (187)</summary>
    [Description("Local Zone (187): Local zone")]
    LocalZone187 = 187,

    /// <summary>Цепь запуска АУП</summary>
    [Description("AUP Start Circuit: AUP start circuit")]
    AUPStartCircuit = 188,

    /// <summary>Выход LMP (выход оповещения световой)</summary>
    [Description("Light Notification Output (LMP): Light notification output (LMP)")]
    LightNotificationOutputLMP = 189,

    /// <summary>Выход SND (выход оповещения звуковой)</summary>
    [Description("Sound Notification Output (SND): Sound notification output (SND)")]
    SoundNotificationOutputSND = 190,

    /// <summary>Avrora-DOR ed.2 (извещатель Стрелец-Вуаль-DOR ПС с многофункцинальным выходом)</summary>
    [Description("Avrora-DOR ed.2: Smoke fire detector with voice and light notification")]
    AvroraDOR_Ed2_SmokeDetectorVoiceLightNotification = 191,

    /// <summary>Knopka-R(SKD) (кнопка управления СКД)</summary>
    [Description("Knopka-R(SKD): Access control button")]
    KnopkaR_SKD_AccessControlButton = 193,

    /// <summary>Sokol-R (извещатель ИК + микроволновой комбинированный беспроводной)</summary>
    [Description("Sokol-R: Combined IR+microwave wireless detector")]
    SokolR_CombinedIRMicrowaveWirelessDetector = 194,

    /// <summary>Braslet-R ed.VV1 (устройство оповещения персонала беспроводное с контролем движения)</summary>
    [Description("Braslet-R ed.VV1: Wireless personal notification device with motion detection")]
    BrasletR_EdVV1_WirelessPersonalNotificationMotionDetection = 195,

    /// <summary>Avrora-DR ed.2 (извещатель дымовой беспроводной)</summary>
    [Description("Avrora-DR ed.2: Smoke wireless detector")]
    AvroraDR_Ed2_SmokeWirelessDetector = 197,

    /// <summary>Сигнальная линия S1</summary>
    [Description("S1 Line: S1 signal line")]
    S1Line = 199,

    /// <summary>КСГ Старт-I (устройство пожаротушения)</summary>
    [Description("KSG Start-I: Fire extinguishing device (KSG)")]
    KSGStartI_FireExtinguishingDeviceKSG = 203,

    /// <summary>Зона автоматики пожарной (204)</summary>
    [Description("Fire Automation Zone (204): Fire automation zone")]
    FireAutomationZone204 = 204,

    /// <summary>Группа пользователей (205)</summary>
    [Description("User Group (205): User group")]
    UserGroup205 = 205,

    /// <summary>Пользователь (206)</summary>
    [Description("User (206): User")]
    User206 = 206,

    /// <summary>Система (домен 207)</summary>
    [Description("System (domain 207): System with a unique domain number")]
    System_Domain207 = 207,

    /// <summary>Геозона доступа</summary>
    [Description("Geolocation Zone: Geolocation access zone")]
    GeolocationZone = 208,

    /// <summary>Роль геозоны доступа</summary>
    [Description("Geolocation Role: Geolocation access role")]
    GeolocationRole = 209,

    /// <summary>BU32-I NFC (БУ32-I NFC)</summary>
    [Description("BU32-I NFC: BU32-I NFC")]
    BU32I_NFC = 210,

    /// <summary>RR-I-PRO (контроллер беспроводных устройств PRO)</summary>
    [Description("RR-I-PRO: Wireless device controller (PRO series)")]
    RRIPro_WirelessDeviceController = 300,

    /// <summary>Avrora-DT-PRO (извещатель комбинированный беспроводной PRO)</summary>
    [Description("Avrora-DT-PRO: Combined wireless detector (PRO series)")]
    AvroraDTPro_CombinedWirelessDetector = 301,

    /// <summary>ИПР-PRO/УДП-PRO (извещатель пожарный дымовой ручной беспроводной PRO)</summary>
    [Description("IPR-PRO / UDP-PRO: Manual call point wireless fire detector (PRO series)")]
    IPRPro_UDPPro_ManualCallPointWirelessFireDetector = 302,

    /// <summary>Tablo-PRO (панель табло светодиодная беспроводная PRO)</summary>
    [Description("Tablo-PRO: Wireless LED display panel (PRO series)")]
    TabloPro_WirelessLEDDisplayPanel = 303,

    /// <summary>RR-PRO (контроллер беспроводных устройств PRO)</summary>
    [Description("RR-PRO (Controller): Wireless device controller (PRO series)")]
    RRPro_Controller = 304,

    /// <summary>Braslet-PRO (устройство оповещения и вызова персонала PRO)</summary>
    [Description("Braslet-PRO: Personal notification and call device (PRO series)")]
    BrasletPro_PersonalNotificationCallDevice = 306,

    /// <summary>Avrora-D-PRO (извещатель дымовой беспроводной PRO)</summary>
    [Description("Avrora-D-PRO: Smoke wireless detector (PRO series)")]
    AvroraDPro_SmokeWirelessDetector = 310,

    /// <summary>Braslet-PRO ed.D (устройство оповещения и вызова персонала PRO)</summary>
    [Description("Braslet-PRO ed.D: Personal notification and call device (PRO series, ed. D)")]
    BrasletPro_EdD_PersonalNotificationCallDevice = 311,

    /// <summary>Tablo-RR-PRO (панель табло светодиодная с контроллером беспроводных устройств PRO)</summary>
    [Description("Tablo-RR-PRO: LED display panel combined with controller (PRO series)")]
    TabloRRPro_LEDDisplayPanelCombinedController = 313,

    /// <summary>Ikar-PRO (извещатель охранный беспроводной инфракрасный PRO)</summary>
    [Description("Ikar-PRO: Infrared wireless security detector (PRO series)")]
    IkarPro_InfraredWirelessSecurityDetector = 318,

    /// <summary>Voda-PRO (извещатель протечки воды беспроводной PRO)</summary>
    [Description("Voda-PRO: Water leak wireless detector (PRO series)")]
    VodaPro_WaterLeakWirelessDetector = 319,

    /// <summary>Модуль ввода/вывода PRO (модуль ввода/вывода к панели PRO)</summary>
    [Description("Input/Output (PRO): Input/Output module for PRO series panels")]
    InputOutputPro = 320,

    /// <summary>РИГ-PRO/МВ-PRO (извещатель магнитоконтактный беспроводной PRO)</summary>
    [Description("RIG-PRO / MV1-PRO: Magnetic contact wireless detector (PRO series)")]
    RIGPro_MV1Pro_MagneticContactWirelessDetector = 322,

    /// <summary>ГеоОбъект</summary>
    [Description("GeoObject: GeoObject")]
    GeoObject = 323,

    /// <summary>Tablo-I</summary>
    [Description("Tablo-I: Tablo-I")]
    TabloI = 325,

    /// <summary>Linar-PRO (извещатель линейный микроволновой охранный PRO) — приёмник</summary>
    [Description("Linar-PRO (Receiver): Linear microwave security detector (PRO series, Receiver)")]
    LinarPro_Receiver = 326,

    /// <summary>Linar-PRO (извещатель линейный микроволновой охранный PRO) — передатчик</summary>
    [Description("Linar-PRO (Transmitter): Linear microwave security detector (PRO series, Transmitter)")]
    LinarPro_Transmitter = 327,

    /// <summary>Орфей-PRO (оповещатель голосовой беспроводной PRO)</summary>
    [Description("Orfey-PRO: Wireless voice annunciator (PRO series)")]
    OrfeyPro_WirelessVoiceAnnunciator = 328,

    /// <summary>Пуск-PRO (модуль управления пожаротушением беспроводной PRO)</summary>
    [Description("Pusk-PRO: Wireless fire extinguishing control module (PRO series)")]
    PuskPro_WirelessFireExtinguishingControlModule = 329,

    /// <summary>Avrora-T-PRO (извещатель тепловой беспроводной PRO)</summary>
    [Description("Avrora-T-PRO: Heat wireless detector (PRO series)")]
    AvroraTPro_HeatWirelessDetector = 330,

    /// <summary>Локальная зона (331)</summary>
    [Description("Local Zone (331): Local zone")]
    LocalZone331 = 331,

    /// <summary>ИБ-PRO (блок выносной исполнительный беспроводной PRO)</summary>
    [Description("IB-PRO: Wireless executive block (PRO series)")]
    IBPro_WirelessExecutiveBlock = 332,

    /// <summary>Модуль выходов/реле PRO (модуль выходов/реле к панели PRO)</summary>
    [Description("Output/Relay (PRO): Output/Relay module for PRO series panels")]
    OutputRelayPro = 333,

    /// <summary>RR-PRO ed.UMT (контроллер беспроводных устройств PRO ed.UMT)</summary>
    [Description("RR-PRO ed.UMT: Wireless device controller (PRO series, ed. UMT)")]
    RRPro_EdUMT_WirelessDeviceController = 334,

    /// <summary>Подъезды (Stairs)</summary>
    [Description("Stairs: Stairs")]
    Stairs = 335,

    /// <summary>Сетевой UDP-адаптер</summary>
    [Description("Network UDP Adapter: Network UDP adapter")]
    NetworkUDPAdapter = 336,

    /// <summary>Пользовательская иконка (Icon)</summary>
    [Description("Icon: Custom icon")]
    Icon_CustomIcon = 337,

    /// <summary>Gradus-PRO (температурный охранный беспроводной PRO)</summary>
    [Description("Gradus-PRO: Temperature control wireless detector (PRO series)")]
    GradusPro_TemperatureControlWirelessDetector = 338,

    /// <summary>Avrora-DO-PRO (извещатель дымовой беспроводной PRO с функцией оповещения голосом)</summary>
    [Description("Avrora-DO-PRO: Smoke wireless detector with voice notification function (PRO series)")]
    AvroraDOPro_SmokeWirelessDetectorVoiceNotification = 339,

    /// <summary>Avrora-DS-PRO (извещатель дымовой беспроводной PRO с встроенным оповещателем)</summary>
    [Description("Avrora-DS-PRO: Smoke wireless detector with built-in siren (PRO series)")]
    AvroraDSPro_SmokeWirelessDetectorBuiltInSiren = 340,

    /// <summary>Локальная зона (341)</summary>
    [Description("Local Zone (341): Local zone")]
    LocalZone341 = 341,

    /// <summary>Most-IP-I (Мост-IP-I)</summary>
    [Description("Most-IP-I: Most-IP-I (Bridge-IP-I)")]
    MostIPI_BridgeIPI = 342,

    /// <summary>Sirena-PRO (оповещатель звуковой беспроводной PRO)</summary>
    [Description("Sirena-PRO: Wireless sound annunciator (PRO series)")]
    SirenaPro_WirelessSoundAnnunciator = 345,

    /// <summary>Arfa-PRO (извещатель акустический охранный беспроводной PRO)</summary>
    [Description("Arfa-PRO: Acoustic wireless detector (PRO series)")]
    ArfaPro_AcousticWirelessDetector = 346,

    /// <summary>Amur-PRO (извещатель дымовой беспроводной линейный PRO)</summary>
    [Description("Amur-PRO: Linear smoke wireless detector (PRO series)")]
    AmurPro_LinearSmokeWirelessDetector = 347,

    /// <summary>Avrora-TS-PRO (извещатель тепловой беспроводной PRO с встроенным оповещателем)</summary>
    [Description("Avrora-TS-PRO: Heat wireless detector with built-in siren (PRO series)")]
    AvroraTSPro_HeatWirelessDetectorBuiltInSiren = 348,

    /// <summary>Brelok-PRO (пульт управления PRO)</summary>
    [Description("Brelok-PRO: Remote control keyfob (PRO series)")]
    BrelokPro_RemoteControlKeyfob = 350,

    /// <summary>КСГ RR-I-PRO (сегментный контроллер с поддержкой устройств PRO)</summary>
    [Description("KSG RR-I-PRO: Segment controller with PRO device support (KSG)")]
    KSGRRIPro_SegmentControllerPROSupport = 351,

    /// <summary>RR-I-PRO (контроллер беспроводных устройств 2xS2 PRO)</summary>
    [Description("RR-I-PRO 2xS2: Wireless device controller (2xS2) (PRO series)")]
    RRIPro_2xS2_WirelessDeviceController = 352,

    /// <summary>КСГ RR-I-PRO (сегментный контроллер с поддержкой устройств PRO 2xS2)</summary>
    [Description("KSG RR-I-PRO 2xS2: Segment controller with PRO device support (2xS2) (KSG)")]
    KSGRRIPro_2xS2_SegmentControllerPROSupport = 353,

    /// <summary>US1-PRO (устройство сопряжения PRO)</summary>
    [Description("US1-PRO: Interface device (PRO series)")]
    US1Pro_InterfaceDevice = 354,

    /// <summary>Plamya-PRO (пожарный извещатель открытого пламени PRO)</summary>
    [Description("Plamya-PRO: Open flame fire detector (PRO series)")]
    PlamyaPro_OpenFlameFireDetector = 356,

    /// <summary>MK-IP (модуль связи со службами «облачных» технологий)</summary>
    [Description("MK-IP: Communication module for Cloud services")]
    MKIP_CommunicationModuleCloudServices = 357,

    /// <summary>IB1-PRO (блок выносной исполнительный беспроводной PRO)</summary>
    [Description("IB1-PRO: Wireless executive block (PRO series)")]
    IB1Pro_WirelessExecutiveBlock = 358,

    /// <summary>US2-PRO (устройство сопряжения с оборудованием Пульсоксиметр РМ-31.1 "Тритон")</summary>
    [Description("US2-PRO (Pulse Oximeter OP-31.1 Triton): Interface device with external equipment")]
    US2Pro_PulseOximeterOP31_1Triton = 359,

    /// <summary>Пульт-RR-PRO (пульт управления PRO)</summary>
    [Description("Pult-RR-PRO: Control panel (PRO series)")]
    PultRRPro_ControlPanel = 360,

    /// <summary>Пульт-PRO (пульт управления PRO)</summary>
    [Description("Pult-PRO: Control panel (PRO series)")]
    PultPro_ControlPanel = 361,

    /// <summary>RR-PRO (контроллер беспроводных устройств PRO)</summary>
    [Description("RR-PRO (Wireless Device Controller): Wireless device controller (PRO series)")]
    RRPro_WirelessDeviceController = 362,

    /// <summary>WL8-SND (оповещатель звуковой беспроводной)</summary>
    [Description("WL8-SND: Wireless sound annunciator")]
    WL8SND_WirelessSoundAnnunciator = 363,

    /// <summary>Метка-PRO (извещатель охранный с датчиком движения PRO)</summary>
    [Description("Metka-PRO: Security detector with motion detector (PRO series)")]
    MetkaPro_SecurityDetectorMotionDetector = 364,

    /// <summary>Shtora-PRO (извещатель охранный беспроводной инфракрасный PRO)</summary>
    [Description("Shtora-PRO: Infrared wireless security detector (PRO series)")]
    ShtoraPro_InfraredWirelessSecurityDetector = 365,

    /// <summary>WL8-TRV (сегментный контроллер с поддержкой устройств PRO)</summary>
    [Description("WL8-TRV: Segment controller with PRO device support")]
    WL8TRV_SegmentControllerPROSupport = 366,

    /// <summary>Метка-PRO ed.U (извещатель охранный с датчиком движения PRO ed.U)</summary>
    [Description("Metka-PRO ed.U: Security detector with motion detector (PRO series, ed. U)")]
    MetkaPro_EdU_SecurityDetectorMotionDetector = 367,

    /// <summary>Пломба-PRO (извещатель охранный линейный оптико-волоконный PRO)</summary>
    [Description("Plomba-PRO: Fiber-optic linear security detector (PRO series)")]
    PlombaPro_FiberOpticLinearSecurityDetector = 368,

    /// <summary>WL8-TRH (сегментный контроллер с поддержкой устройств PRO)</summary>
    [Description("WL8-TRH: Segment controller with PRO device support")]
    WL8TRH_SegmentControllerPROSupport = 369,

    /// <summary>WL8-TRH(E) (контроллер беспроводных устройств)</summary>
    [Description("WL8-TRH(E): Wireless device controller")]
    WL8TRHE_WirelessDeviceController = 370,

    /// <summary>Метка-PRO ed.2 (извещатель охранный с датчиком движения PRO ed.2)</summary>
    [Description("Metka-PRO ed.2: Security detector with motion detector (PRO series, ed. 2)")]
    MetkaPro_Ed2_SecurityDetectorMotionDetector = 371,

    /// <summary>Группа выходов (позволяет создавать реакции используя меньшее кол-во адресов на выходы)</summary>
    [Description("Output Group: Allows creating reactions using fewer output addresses")]
    OutputGroup_FewerAddresses = 372,

    /// <summary>RR-PRO спец.(контроллер беспроводных устройств спец. оборудования PRO)</summary>
    [Description("RR-PRO spec.: Special wireless device controller (PRO series)")]
    RRPro_Spec_WirelessDeviceController = 373,

    /// <summary>Группа оповещения (группа оповещения)</summary>
    [Description("Notification Group: Notification group")]
    NotificationGroup = 374,

    /// <summary>Клапан-PRO 220 (Клапан-PRO 220В)</summary>
    [Description("Klapan-PRO 220: Valve-PRO 220V")]
    KlapanPro220 = 375,

    /// <summary>Выход (Входной интерфейс)</summary>
    [Description("In: Input")]
    In_Input = 376,

    /// <summary>Панель-1-PRO (сегментный контроллер с поддержкой устройств PRO)</summary>
    [Description("Panel-1-PRO: Segment controller with PRO device support")]
    Panel1Pro_SegmentControllerPROSupport = 500,

    /// <summary>Панель-2-PRO (сегментный контроллер с поддержкой устройств PRO)</summary>
    [Description("Panel-2-PRO: Segment controller with PRO device support")]
    Panel2Pro_SegmentControllerPROSupport = 501,

    /// <summary>Panel-3-PRO (Приёмно-контрольный прибор Panel-3-PRO)</summary>
    [Description("Panel-3-PRO: Fire safety system Panel-3-PRO")]
    Panel3Pro_FireSafetySystem = 502,

    /// <summary>RR-PRO ed.M 470-5 (контроллер беспроводных устройств PRO ed.M 470-5)</summary>
    [Description("RR-PRO ed.M 470-5: Wireless device controller (PRO series, ed. M 470-5)")]
    RRPro_EdM470_5_WirelessDeviceController = 503,

    /// <summary>RR-PRO ed.UMT 470-5 (контроллер беспроводных устройств PRO ed.UMT 470-5)</summary>
    [Description("RR-PRO ed.UMT 470-5: Wireless device controller (PRO series, ed. UMT 470-5)")]
    RRPro_EdUMT470_5_WirelessDeviceController = 504,

    /// <summary>IB2-RR-PRO (Блок выносной исполнительный беспроводной PRO 2 выхода)</summary>
    [Description("IB2-RR-PRO: Wireless executive block, 2 outputs (PRO series)")]
    IB2RRPro_WirelessExecutiveBlock2Outputs = 505,

    /// <summary>MSL240 (Модуль линии адресной для Panel-3-PRO, 240 адресов)</summary>
    [Description("MSL240: Addressable signal line module for Panel-3-PRO, 240 addresses")]
    MSL240_AddressableSignalLineModulePanel3Pro240Addresses = 506,

    /// <summary>Пломба-PRO ed.2 (извещатель охранный линейный оптико-волоконный PRO ed.2)</summary>
    [Description("Plomba-PRO ed.2: Fiber-optic linear security detector (PRO series, ed. 2)")]
    PlombaPro_Ed2_FiberOpticLinearSecurityDetector = 507,

    /// <summary>Knopka-PRO (устройство управления PRO)</summary>
    [Description("Knopka-PRO: Control device (PRO series)")]
    KnopkaPro_ControlDevice = 508,

    /// <summary>РИГ-PRO ed.2 (извещатель магнитоконтактный беспроводной PRO ed.2)</summary>
    [Description("RIG-PRO ed.2: Magnetic contact wireless detector (PRO series, ed. 2)")]
    RIGPro_Ed2_MagneticContactWirelessDetector = 509,

    /// <summary>Клапан-PRO 24 (Клапан-PRO 24В)</summary>
    [Description("Klapan-PRO 24: Valve-PRO 24V")]
    KlapanPro24 = 510,

    /// <summary>МШС4/2 (Модуль сигнализационных линий)</summary>
    [Description("MShS4/2: Signaling loop module")]
    MShS4_2_SignalingLoopModule = 511,

    /// <summary>ШС (Шлейф сигнализации 512)</summary>
    [Description("ShS (Signaling Loop 512): Signaling loop")]
    ShS_SignalingLoop512 = 512,

    /// <summary>Выход (513)</summary>
    [Description("Output (513): Output")]
    Output513 = 513,

    /// <summary>MR6 (Модуль реле)</summary>
    [Description("MR6: Relay module")]
    MR6_RelayModule = 514,

    /// <summary>Вход ОНД (515)</summary>
    [Description("FLT Input (515): FLT Input (Fault Input)")]
    FLTInput515 = 515,

    /// <summary>Выход (516)</summary>
    [Description("Output (516): Output")]
    Output516 = 516,

    /// <summary>Печать-PRO (Печать-PRO (Пломба-PRO))</summary>
    [Description("Pechat-PRO: Pechat-PRO (Seal-PRO)")]
    PechatPro_SealPro = 518,

    /// <summary>Модуль МППИ (Межпанельный интерфейсный модуль)</summary>
    [Description("MMPI: Inter-panel interface module")]
    MMPI_InterPanelInterfaceModule = 519,

    /// <summary>Клапан-I 220 (Клапан-I 220В)</summary>
    [Description("Klapan-I 220: Valve-I 220V")]
    KlapanI220 = 520,

    /// <summary>Индикатор-PRO (устройство выносной беспроводной оптической сигнализации PRO)</summary>
    [Description("Indikator-PRO: Wireless remote optical signaling device (PRO series)")]
    IndikatorPro_WirelessRemoteOpticalSignalingDevice = 522,

    /// <summary>Клапан-I 24 (Клапан-I 24В)</summary>
    [Description("Klapan-I 24: Valve-I 24V")]
    KlapanI24 = 523,

    /// <summary>BSL240-I ed.2 (Контроллер линии адресный, ed. 2)</summary>
    [Description("BSL240-I ed.2: Addressable line controller, ed. 2")]
    BSL240I_Ed2_AddressableLineController = 525,

    /// <summary>Streletz-Video</summary>
    [Description("Streletz-Video: Streletz-Video")]
    StreletzVideo = 529,

    /// <summary>WL8-TRH4 (сегментный контроллер с поддержкой устройств PRO)</summary>
    [Description("WL8-TRH4: Segment controller with PRO device support")]
    WL8TRH4_SegmentControllerPROSupport = 530,

    /// <summary>RR-PRO-220 (контроллер беспроводных устройств PRO 220В)</summary>
    [Description("RR-PRO 220: Wireless device controller, 220V (PRO series)")]
    RRPro220_WirelessDeviceController = 531,

    /// <summary>Оповещатель-РР-PRO (контроллер беспроводных устройств и блок оповещения PRO)</summary>
    [Description("Orfey-RR-PRO: Wireless device controller and notification unit (PRO series)")]
    OrfeyRRPro_WirelessDeviceControllerNotificationUnit = 541,

    /// <summary>Tandem IP-I 4G (объектовое устройство с 4 ШС и Ethernet/4G/GRPS входами)</summary>
    [Description("Tandem IP-I 4G: Object device with 4 ShS and Ethernet/4G/GPRS channels")]
    TandemIPI4G_ObjectDevice4ShSEthernet4GGPRS = 543,

    /// <summary>УКС100-PRO (Устройство управления светильником 100Вт)</summary>
    [Description("UKS100-PRO: Luminaire control device for 100W (PRO series)")]
    UKS100Pro_LuminaireControlDevice100W = 544,

    /// <summary>Tandem IP-I (объектовое устройство Ethernet/GRPS) — доменный 93</summary>
    [Description("Tandem IP-I (Context 93): Object device with Ethernet/GPRS channels")]
    TandemIPI_Context93 = 93,

    /// <summary>Объектовая станция — доменный 94</summary>
    [Description("Objektovaya stantsiya (Context 94): Transceiver object station of wireless notification transmission system")]
    ObjektovayaStantsiya_Context94 = 94,
}
