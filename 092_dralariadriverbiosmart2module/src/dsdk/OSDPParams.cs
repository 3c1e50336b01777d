/*
 * Holds one system parameter key, direction, and the three direction values.
 */
namespace dralaria.driver.biosmart2.module.dsdk;

public class OSDPParams
{
    public enum SystemParametersKeys
    {
        SYS_KEY_DIRECTION = 1
    }

    public enum DIRECTION
    {
        DIRECTION_NONE = 0,
        DIRECTION_IN = 1,
        DIRECTION_OUT = 2
    }
}
