/*
 * Mutable record grouping a device's screen settings: how long a result is shown, whether the
 * screensaver is on, and the long-press time. Nothing here checks ranges or units.
 */
namespace dralaria.driver.ixdalin.module.api.requests.facial_recognition_device;

public record DeviceDisplayParams
{
    public int DisplayResultTime { get => displayResultTime; set => displayResultTime = value; }
    public bool ShowScreenSaver { get => showScreenSaver; set => showScreenSaver = value; }
    public int LongPressTime { get => longPressTime; set => longPressTime = value; }

    private int longPressTime;
    private bool showScreenSaver;
    private int displayResultTime;
}
