namespace DRAREREX.AppSetting;

internal class IntellectSetting
{
    /// <summary>
    /// The instance is created eagerly, so the null branch in Get is reached only if the field is
    /// cleared.
    /// </summary>
    private static IntellectSetting _settings = new IntellectSetting();

    /// <summary>
    /// Both values start empty and have private setters, so they stay empty unless set inside this
    /// class.
    /// </summary>
    internal string LocalizationPath { get; private set; } = "";

    /// <summary>
    /// Localization culture
    /// </summary>
    internal string Culture { get; private set; } = "";

    private IntellectSetting()
    {
    }

    /// <summary>
    /// Gets an instance of the <see cref="IntellectSetting"/>
    /// </summary>
    /// <returns>IntellectSetting</returns>
    internal static IntellectSetting Get()
    {
        if (_settings == null)
        {
            _settings = new IntellectSetting();
        }
        return _settings;
    }
}
