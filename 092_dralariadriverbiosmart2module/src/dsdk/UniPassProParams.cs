/*
 * Card number length key and values, matching UniPassPro2Params member for member but as separate
 * types.
 */
namespace dralaria.driver.biosmart2.module.dsdk;

public class UniPassProParams
{
    public enum SystemParametersKeys
    {
        SYS_KEY_CARD_NUMBER_LENGTH = 1
    }

    public enum CARD_NUMBER_LENGTH
    {
        LENGTH_24BIT = 24,
        LENGTH_32BIT = 32,
        LENGTH_64BIT = 64
    }
}
