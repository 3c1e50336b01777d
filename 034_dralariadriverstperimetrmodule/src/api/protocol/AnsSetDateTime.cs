/*
 * Parse returns true without reading the message, so State is never set and stays false.
 */
namespace dralaria.driver.st_perimetr.module.api.protocol;

class AnsSetDateTime : Response
{
    internal bool State { get; private set; }
    internal override bool Parse(byte[] message)
    {

        return true;
    }
}
