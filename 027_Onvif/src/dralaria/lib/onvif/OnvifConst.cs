/*
 * Holds a ready GetCapabilities body that asks for every capability category.
 */
namespace dralaria.lib.onvif
{
    public class OnvifConst
    {
        public const string GetCapabilitiesBody = @"<tds:GetCapabilities><tds:Category>All</tds:Category></tds:GetCapabilities>";
    }
}
