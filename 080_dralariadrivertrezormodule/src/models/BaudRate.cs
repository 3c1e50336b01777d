namespace dralaria.driver.trezor.module.models;

/// <summary>
/// Connection speed.
/// </summary>
public enum BaudRate
{
    /// <summary>
    /// 4800 bps
    /// </summary>
    baud_4800,
    
    /// <summary>
    /// 9600 bps
    /// </summary>
    baud_9600,
    
    /// <summary>
    /// 19200 bps
    /// </summary>
    baud_19200, 
    
    /// <summary>
    /// 38400 bps
    /// </summary>
    baud_38400,
    
    /// <summary>
    /// 57600 bps
    /// </summary>
    baud_57600,
    
    /// <summary>
    /// 115200 bps
    /// </summary>
    baud_115200,
}
