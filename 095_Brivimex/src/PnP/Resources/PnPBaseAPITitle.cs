using System.Resources;

namespace Brivimex.PnP.Resources
{
    /// <summary>
    /// Titles of PnPBaseAPI's commands and events; the texts stand in PnPBaseAPITitle.resx, embedded under this class's full name.
    /// </summary>
    public class PnPBaseAPITitle
    {
        private static readonly ResourceManager ResourceManager = new(typeof(PnPBaseAPITitle));

        public static string PnPArrived => ResourceManager.GetString(nameof(PnPArrived));

        public static string PnPRemoved => ResourceManager.GetString(nameof(PnPRemoved));

        public static string PnPSnapshot => ResourceManager.GetString(nameof(PnPSnapshot));

        public static string PnPResync => ResourceManager.GetString(nameof(PnPResync));
    }
}
