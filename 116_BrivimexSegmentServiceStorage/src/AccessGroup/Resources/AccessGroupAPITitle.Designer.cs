using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Brivimex.Segment.Service.Storage.AccessGroup.Resources
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    internal class AccessGroupAPITitle
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal AccessGroupAPITitle()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Brivimex.Segment.Service.Storage.AccessGroup.Resources.AccessGroupAPITitle", typeof(AccessGroupAPITitle).Assembly);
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

        internal static string AccessGroupAPI => ResourceManager.GetString("AccessGroupAPI", resourceCulture);

        internal static string AccessGroupsAdd => ResourceManager.GetString("AccessGroupsAdd", resourceCulture);

        internal static string AccessGroupsAdded => ResourceManager.GetString("AccessGroupsAdded", resourceCulture);

        internal static string AccessGroupsDelete => ResourceManager.GetString("AccessGroupsDelete", resourceCulture);

        internal static string AccessGroupsDeleted => ResourceManager.GetString("AccessGroupsDeleted", resourceCulture);

        internal static string AccessGroupsGet => ResourceManager.GetString("AccessGroupsGet", resourceCulture);

        internal static string AccessGroupsList => ResourceManager.GetString("AccessGroupsList", resourceCulture);

        internal static string AccessGroupsModified => ResourceManager.GetString("AccessGroupsModified", resourceCulture);

        internal static string AccessGroupsModify => ResourceManager.GetString("AccessGroupsModify", resourceCulture);

        internal static string AccessGroupsQuery => ResourceManager.GetString("AccessGroupsQuery", resourceCulture);

        internal static string AccessGroupsQueryQl => ResourceManager.GetString("AccessGroupsQueryQl", resourceCulture);
    }
}
