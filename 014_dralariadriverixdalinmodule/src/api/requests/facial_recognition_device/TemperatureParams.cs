/*
 * Mutable record holding a device's temperature and mask settings. It has seven bool switches and
 * one double limit. Each bool defaults to false and the limit defaults to 0.0 when not set.
 * Because it is a record, two instances are equal when all eight values match.
 */
namespace dralaria.driver.ixdalin.module.api.requests.facial_recognition_device;

public record TemperatureParams
{
    public bool DetectionTemperature { get => detectionTemperature; set => detectionTemperature = value; }
    /// <summary>
    /// This is the only setting that is not a bool. It is stored as given, with no range check and
    /// no link to DetectionTemperature.
    /// </summary>
    public double NormalTemperatureLimit { get => normalTemperatureLimit; set => normalTemperatureLimit = value; }
    public bool ShowThermalImaging { get => showThermalImaging; set => showThermalImaging = value; }
    public bool AbnormalTemperatureAlarm { get => abnormalTemperatureAlarm; set => abnormalTemperatureAlarm = value; }
    public bool AbnormalTemperatureAccessDenied { get => abnormalTemperatureAccessDenied; set => abnormalTemperatureAccessDenied = value; }
    public bool AbnormalTemperatureSnapshot { get => abnormalTemperatureSnapshot; set => abnormalTemperatureSnapshot = value; }
    /// <summary>
    /// MaskDetection and OnlyMaskAccess are stored independently, and nothing here stops
    /// OnlyMaskAccess from being true while MaskDetection is false.
    /// </summary>
    public bool MaskDetection { get => maskDetection; set => maskDetection = value; }
    public bool OnlyMaskAccess { get => onlyMaskAccess; set => onlyMaskAccess = value; }

    private bool onlyMaskAccess;
    private bool maskDetection;
    private bool abnormalTemperatureSnapshot;
    private bool abnormalTemperatureAccessDenied;
    private bool abnormalTemperatureAlarm;
    private bool showThermalImaging;
    private double normalTemperatureLimit;
    private bool detectionTemperature;
}
