using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Brivimex.Service.Hive.Manager.Resources
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    [CompilerGenerated]
    public class HiveManagerAPITitle
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal HiveManagerAPITitle()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    ResourceManager resourceManager = new ResourceManager("Brivimex.Service.Hive.Manager.Resources.HiveManagerAPITitle", typeof(HiveManagerAPITitle).Assembly);
                    resourceMan = resourceManager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string HiveManagerAPI => ResourceManager.GetString("HiveManagerAPI", resourceCulture);

        public static string NodeConnected => ResourceManager.GetString("NodeConnected", resourceCulture);

        public static string NodeDisconnected => ResourceManager.GetString("NodeDisconnected", resourceCulture);

        public static string NodesDiscover => ResourceManager.GetString("NodesDiscover", resourceCulture);

        public static string NodesGet => ResourceManager.GetString("NodesGet", resourceCulture);

        public static string NodesGetByAddresses => ResourceManager.GetString("NodesGetByAddresses", resourceCulture);

        public static string NodesGetByCategories => ResourceManager.GetString("NodesGetByCategories", resourceCulture);

        public static string NodesGetByCorrelationData => ResourceManager.GetString("NodesGetByCorrelationData", resourceCulture);

        public static string NodesGetByIDs => ResourceManager.GetString("NodesGetByIDs", resourceCulture);

        public static string NodesList => ResourceManager.GetString("NodesList", resourceCulture);

        public static string NodesModified => ResourceManager.GetString("NodesModified", resourceCulture);

        public static string NodesModify => ResourceManager.GetString("NodesModify", resourceCulture);

        public static string NodesProbe => ResourceManager.GetString("NodesProbe", resourceCulture);

        public static string NodesQuery => ResourceManager.GetString("NodesQuery", resourceCulture);

        public static string NodesRegister => ResourceManager.GetString("NodesRegister", resourceCulture);

        public static string NodesRegistered => ResourceManager.GetString("NodesRegistered", resourceCulture);

        public static string NodesUnregister => ResourceManager.GetString("NodesUnregister", resourceCulture);

        public static string NodesUnregistered => ResourceManager.GetString("NodesUnregistered", resourceCulture);

        public static string NodeThisGet => ResourceManager.GetString("NodeThisGet", resourceCulture);
    }
}
