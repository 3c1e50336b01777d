/*
 * Defines one plain data class per integral event kind, 23 in all, each implementing the interface
 * of its subsystem. Every class reports a fixed EventID from EVENT00 to EVENT16, no two classes
 * sharing one, and a fixed SystemName string; both are getters without setters. Code handling an
 * event can therefore tell its kind by EventID or by type. The other properties are settable and
 * start unset: strings stay null, Time stays default(DateTime), and Priority on the video classes
 * stays null until assigned.
 */
using dralaria.driver.integral.module.api.events.interfaces;

namespace dralaria.driver.integral.module.api.events
{
    /// <summary>
    /// Access control event with EventID EVENT00; Name, Comment and Place are caller-filled text
    /// and may be null.
    /// </summary>
    public class AccessControlAccident : IAccessControlEvent
    {
        public string EventID => "EVENT00";
        public string Name { set; get; }

        public System.DateTime Time { set; get; }

        public string Comment { set; get; }

        public string Place { get; set; }

        /// <summary>
        /// Same text as in AccessControlFault, so SystemName alone does not separate the two access
        /// control kinds; EventID does.
        /// </summary>
        public string SystemName => "Система контроля доступа";
    }

    /// <summary>
    /// Access control fault, EVENT01, with the same members as AccessControlAccident; only EventID
    /// and type differ.
    /// </summary>
    public class AccessControlFault : IAccessControlEvent
    {
        public string EventID => "EVENT01";
        public string Name { set; get; }

        public System.DateTime Time { set; get; }

        public string Comment { set; get; }

        public string Place { get; set; }

        public string SystemName => "Система контроля доступа";
    }
    
    /// <summary>
    /// The three fire alarm classes, EVENT02 to EVENT04, share Zone, Time, Comment and Category and
    /// differ only by EventID and type.
    /// </summary>
    public class FireAlarmAlarm : IFireAlarmEvent
    {
        public string EventID => "EVENT02";
        public string Zone { set; get; }

        public System.DateTime Time { set; get; }

        public string Comment { set; get; }
        public string Category { set; get; }
        public string SystemName => "Пожарная сигнализация";
    }
    
    public class FireAlarmFault : IFireAlarmEvent
    {
        public string EventID => "EVENT03";
        public string Zone { set; get; }

        public System.DateTime Time { set; get; }

        public string Comment { set; get; }
        public string Category { set; get; }
        public string SystemName => "Пожарная сигнализация";
    }
    
    public class FireAlarmFire : IFireAlarmEvent
    {
        public string EventID => "EVENT04";
        public string Zone { set; get; }

        public System.DateTime Time { set; get; }

        public string Comment { set; get; }
        public string Category { set; get; }
        public string SystemName => "Пожарная сигнализация";
    }
    
    /// <summary>
    /// Gas analysis event EVENT05; Concentration and ConcentrationLimit are strings, so comparing
    /// them as numbers requires parsing them first.
    /// </summary>
    public class GasAnalysisConcentrationExceeded : IGasAnalysisEvent
    {
        public string EventID => "EVENT05";
        public string Concentration { set; get; }

        public string ConcentrationLimit { set; get; }

        public string GasType { set; get; }

        public System.DateTime Time { set; get; }

        public string Comment { set; get; }

        public string Place { set; get; }

        public string ID { set; get; }

        public string SystemName => "Анализатор паров газа";
    }
    
    /// <summary>
    /// Introscopy event EVENT06; Result, Account and Picture are free strings whose content is set
    /// by whoever fills the object.
    /// </summary>
    public class IntroscopyLimitExceeded : IIntroscopyEvent
    {
        public string EventID => "EVENT06";
        public string Result { set; get; }

        public System.DateTime Time { set; get; }

        public string ID { set; get; }

        public string Account { set; get; }

        public string Picture { set; get; }

        public string SystemName => "Интроскопия";
    }
    
    /// <summary>
    /// Metal detector event EVENT07; it has no Comment or Place, only Time, ID, Picture and Account
    /// besides the fixed members.
    /// </summary>
    public class MetalDetectorDetect : IMetalDetectorEvent
    {
        public string EventID => "EVENT07";
        public System.DateTime Time { set; get; }

        public string ID { set; get; }

        public string Picture { set; get; }

        public string Account { set; get; }

        public string SystemName => "Металлодетектор";
    }
    
    /// <summary>
    /// Neutron probing event EVENT08; it carries both Location and Place as separate string
    /// properties.
    /// </summary>
    public class NeutronProbingDetect : INeutronProbingEvent
    {
        public string EventID => "EVENT08";
        public string ExplosiveType { set; get; }

        public string Location { set; get; }

        public System.DateTime Time { set; get; }

        public string Comment { set; get; }

        public string ID { set; get; }

        public string Place { set; get; }

        public string SystemName => "Проба нейтронами";
    }

    /// <summary>
    /// Radiation monitoring event EVENT09, combining Category with Measures, Picture and Account.
    /// </summary>
    public class RadiationMonitoringDetect : IRadiationMonitoringEvent
    {
        public string EventID => "EVENT09";
        public System.DateTime Time { set; get; }

        public string Category { set; get; }

        public string ID { set; get; }

        public string Picture { set; get; }

        public string Account { set; get; }

        public string Measures { set; get; }

        public string SystemName => "Система радиационного мониторинга";
    }

    /// <summary>
    /// Steam detector event EVENT0A; same members as RadiationMonitoringDetect except Category.
    /// </summary>
    public class SteamDetectorDetect : ISteamDetectorEvent
    {
        public string EventID => "EVENT0A";
        public System.DateTime Time { set; get; }

        public string ID { set; get; }

        public string Measures { set; get; }

        public string Picture { set; get; }

        public string Account { set; get; }

        public string SystemName => "Детектор паров";
    }
    
    /// <summary>
    /// The twelve video surveillance classes, EVENT0B to EVENT16, all carry Priority, Time,
    /// Comment, Category and ID; the empty public constructor adds nothing beyond the implicit one.
    /// </summary>
    public class VideoSurveillanceSystemAuthorization : IVideoSurveillanceEvent
    {
        public VideoSurveillanceSystemAuthorization() { }

        public string EventID => "EVENT0B";
        /// <summary>
        /// Nullable, so a priority that was never set stays null rather than reading as 0.
        /// </summary>
        public int? Priority { set; get; }

        public System.DateTime Time { set; get; }

        public string Comment { set; get; }

        public string Category { set; get; }

        public string ID { set; get; }

        public string SystemName => "Система видеонаблюдения";
    }
    
    /// <summary>
    /// Channel connect, EVENT0C, pairs with ChannelDisconnect, EVENT0D, which has identical
    /// members.
    /// </summary>
    public class VideoSurveillanceSystemChannelConnect : IVideoSurveillanceEvent
    {
        public VideoSurveillanceSystemChannelConnect() { }

        public string EventID => "EVENT0C";
        public int? Priority { set; get; }

        public System.DateTime Time { set; get; }

        public string Comment { set; get; }

        public string Category { set; get; }

        public string ID { set; get; }

        public string SystemName => "Система видеонаблюдения";
    }
    
    public class VideoSurveillanceSystemChannelDisconnect : IVideoSurveillanceEvent
    {
        public VideoSurveillanceSystemChannelDisconnect() { }

        public string EventID => "EVENT0D";
        public int? Priority { set; get; }

        public System.DateTime Time { set; get; }

        public string Comment { set; get; }

        public string Category { set; get; }

        public string ID { set; get; }

        public string SystemName => "Система видеонаблюдения";
    }
    
    /// <summary>
    /// The copy, delete, edit and read record requests use EVENT0E, EVENT0F, EVENT10 and EVENT12
    /// and differ only in type and EventID.
    /// </summary>
    public class VideoSurveillanceSystemCopyDBRecordRequest : IVideoSurveillanceEvent
    {
        public VideoSurveillanceSystemCopyDBRecordRequest() { }

        public string EventID => "EVENT0E";
        public int? Priority { set; get; }

        public System.DateTime Time { set; get; }

        public string Comment { set; get; }

        public string Category { set; get; }

        public string ID { set; get; }

        public string SystemName => "Система видеонаблюдения";
    }
    
    public class VideoSurveillanceSystemDeleteRecordRequest : IVideoSurveillanceEvent
    {
        public VideoSurveillanceSystemDeleteRecordRequest() { }

        public string EventID => "EVENT0F";
        public int? Priority { set; get; }

        public System.DateTime Time { set; get; }

        public string Comment { set; get; }

        public string Category { set; get; }

        public string ID { set; get; }

        public string SystemName => "Система видеонаблюдения";
    }

    public class VideoSurveillanceSystemEditDBRecordRequest : IVideoSurveillanceEvent
    {
        public VideoSurveillanceSystemEditDBRecordRequest() { }

        public string EventID => "EVENT10";
        public int? Priority { set; get; }

        public System.DateTime Time { set; get; }

        public string Comment { set; get; }

        public string Category { set; get; }

        public string ID { set; get; }

        public string SystemName => "Система видеонаблюдения";
    }
    
    /// <summary>
    /// Motion detector trigger, EVENT11, sits between the edit and read requests in the ID
    /// sequence.
    /// </summary>
    public class VideoSurveillanceSystemMotionDetectorTrigger : IVideoSurveillanceEvent
    {
        public VideoSurveillanceSystemMotionDetectorTrigger() { }

        public string EventID => "EVENT11";
        public int? Priority { set; get; }

        public System.DateTime Time { set; get; }

        public string Comment { set; get; }

        public string Category { set; get; }

        public string ID { set; get; }

        public string SystemName => "Система видеонаблюдения";
    }
    
    public class VideoSurveillanceSystemReadRecordRequest : IVideoSurveillanceEvent
    {
        public VideoSurveillanceSystemReadRecordRequest() { }

        public string EventID => "EVENT12";
        public int? Priority { set; get; }

        public System.DateTime Time { set; get; }

        public string Comment { set; get; }

        public string Category { set; get; }

        public string ID { set; get; }

        public string SystemName => "Система видеонаблюдения";
    }
    
    /// <summary>
    /// Record turn off EVENT13 and turn on EVENT14 form a pair, as do server power off EVENT15 and
    /// power on EVENT16.
    /// </summary>
    public class VideoSurveillanceSystemRecordTurnOff : IVideoSurveillanceEvent
    {
        public VideoSurveillanceSystemRecordTurnOff() { }

        public string EventID => "EVENT13";
        public int? Priority { set; get; }

        public System.DateTime Time { set; get; }

        public string Comment { set; get; }

        public string Category { set; get; }

        public string ID { set; get; }

        public string SystemName => "Система видеонаблюдения";
    }
    
    public class VideoSurveillanceSystemRecordTurnOn : IVideoSurveillanceEvent
    {
        public VideoSurveillanceSystemRecordTurnOn() { }

        public string EventID => "EVENT14";
        public int? Priority { set; get; }

        public System.DateTime Time { set; get; }

        public string Comment { set; get; }

        public string Category { set; get; }

        public string ID { set; get; }

        public string SystemName => "Система видеонаблюдения";
    }
    
    public class VideoSurveillanceSystemServerPowerOff : IVideoSurveillanceEvent
    {
        public VideoSurveillanceSystemServerPowerOff() { }

        public string EventID => "EVENT15";
        public int? Priority { set; get; }

        public System.DateTime Time { set; get; }

        public string Comment { set; get; }

        public string Category { set; get; }

        public string ID { set; get; }

        public string SystemName => "Система видеонаблюдения";
    }
    
    /// <summary>
    /// EVENT16 is the highest EventID here; a new event class needs an ID not used by any of the 23
    /// classes.
    /// </summary>
    public class VideoSurveillanceSystemServerPowerOn : IVideoSurveillanceEvent
    {
        public VideoSurveillanceSystemServerPowerOn() { }

        public string EventID => "EVENT16";
        public int? Priority { set; get; }

        public System.DateTime Time { set; get; }

        public string Comment { set; get; }

        public string Category { set; get; }

        public string ID { set; get; }

        public string SystemName => "Система видеонаблюдения";
    }
}
