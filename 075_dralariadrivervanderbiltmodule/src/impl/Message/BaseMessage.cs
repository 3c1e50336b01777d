namespace dralaria.driver.vanderbilt.module.impl.Message
{
    /// <summary>
    /// Root of the messages the driver writes to a panel.
    /// </summary>
    internal abstract class BaseMessage
    {
    }
}
