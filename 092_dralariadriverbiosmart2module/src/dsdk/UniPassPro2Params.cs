/*
 * Defines one key, card number length, whose member values are the bit counts themselves.
 */
namespace dralaria.driver.biosmart2.module.dsdk;

public class UniPassPro2Params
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
