using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Brivimex.Segment.Service.Storage.AccessGroup.Filters.Resources
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    internal class AccessGroupFilterTitle
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal AccessGroupFilterTitle()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Brivimex.Segment.Service.Storage.AccessGroup.Filters.Resources.AccessGroupFilterTitle", typeof(AccessGroupFilterTitle).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string AccessScheduleIds => ResourceManager.GetString("AccessScheduleIds", resourceCulture);

        internal static string Descriptions => ResourceManager.GetString("Descriptions", resourceCulture);

        internal static string Ids => ResourceManager.GetString("Ids", resourceCulture);

        internal static string IsPrivate => ResourceManager.GetString("IsPrivate", resourceCulture);

        internal static string TerritoryIds => ResourceManager.GetString("TerritoryIds", resourceCulture);

        internal static string Titles => ResourceManager.GetString("Titles", resourceCulture);
    }
}
