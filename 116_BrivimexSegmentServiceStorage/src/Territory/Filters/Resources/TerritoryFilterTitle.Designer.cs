using System.Globalization;
using System.Resources;
namespace Brivimex.Segment.Service.Storage.Territory.Filters.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("global::System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class TerritoryFilterTitle {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;
        internal TerritoryFilterTitle() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    ResourceManager temp = new ResourceManager("Brivimex.Segment.Service.Storage.Territory.Filters.Resources.TerritoryFilterTitle", typeof(TerritoryFilterTitle).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        internal static string Descriptions {
            get {
                return ResourceManager.GetString("Descriptions", resourceCulture);
            }
        }
        internal static string GroupIds {
            get {
                return ResourceManager.GetString("GroupIds", resourceCulture);
            }
        }
        internal static string Ids {
            get {
                return ResourceManager.GetString("Ids", resourceCulture);
            }
        }
        internal static string IsAntiPassBackOn {
            get {
                return ResourceManager.GetString("IsAntiPassBackOn", resourceCulture);
            }
        }
        internal static string IsIncludeOuterWorld {
            get {
                return ResourceManager.GetString("IsIncludeOuterWorld", resourceCulture);
            }
        }
        internal static string IsOrphaned {
            get {
                return ResourceManager.GetString("IsOrphaned", resourceCulture);
            }
        }
        internal static string OwnerSubjectIds {
            get {
                return ResourceManager.GetString("OwnerSubjectIds", resourceCulture);
            }
        }
        internal static string Titles {
            get {
                return ResourceManager.GetString("Titles", resourceCulture);
            }
        }
        internal static string Types {
            get {
                return ResourceManager.GetString("Types", resourceCulture);
            }
        }
    }
}
