using System.Globalization;
using System.Resources;
namespace Brivimex.Segment.Service.Storage.Territory.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("global::System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class TerritoryAPITitle {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;
        internal TerritoryAPITitle() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    ResourceManager temp = new ResourceManager("Brivimex.Segment.Service.Storage.Territory.Resources.TerritoryAPITitle", typeof(TerritoryAPITitle).Assembly);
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
        internal static string TerritoriesAdded {
            get {
                return ResourceManager.GetString("TerritoriesAdded", resourceCulture);
            }
        }
        internal static string TerritoriesAddedToGroups {
            get {
                return ResourceManager.GetString("TerritoriesAddedToGroups", resourceCulture);
            }
        }
        internal static string TerritoriesAddToGroups {
            get {
                return ResourceManager.GetString("TerritoriesAddToGroups", resourceCulture);
            }
        }
        internal static string TerritoriesBySubjectsAccessQuery {
            get {
                return ResourceManager.GetString("TerritoriesBySubjectsAccessQuery", resourceCulture);
            }
        }
        internal static string TerritoriesConnect {
            get {
                return ResourceManager.GetString("TerritoriesConnect", resourceCulture);
            }
        }
        internal static string TerritoriesConnected {
            get {
                return ResourceManager.GetString("TerritoriesConnected", resourceCulture);
            }
        }
        internal static string TerritoriesDelete {
            get {
                return ResourceManager.GetString("TerritoriesDelete", resourceCulture);
            }
        }
        internal static string TerritoriesDeleted {
            get {
                return ResourceManager.GetString("TerritoriesDeleted", resourceCulture);
            }
        }
        internal static string TerritoriesExcludedFromGroups {
            get {
                return ResourceManager.GetString("TerritoriesExcludedFromGroups", resourceCulture);
            }
        }
        internal static string TerritoriesExcludedFromTerritoryGroup {
            get {
                return ResourceManager.GetString("TerritoriesExcludedFromTerritoryGroup", resourceCulture);
            }
        }
        internal static string TerritoriesExcludeFromGroups {
            get {
                return ResourceManager.GetString("TerritoriesExcludeFromGroups", resourceCulture);
            }
        }
        internal static string TerritoriesGet {
            get {
                return ResourceManager.GetString("TerritoriesGet", resourceCulture);
            }
        }
        internal static string TerritoriesGetByAccessPointsSignatures {
            get {
                return ResourceManager.GetString("TerritoriesGetByAccessPointsSignatures", resourceCulture);
            }
        }
        internal static string TerritoriesGetByGroupsIds {
            get {
                return ResourceManager.GetString("TerritoriesGetByGroupsIds", resourceCulture);
            }
        }
        internal static string TerritoriesGroupsGetAll {
            get {
                return ResourceManager.GetString("TerritoriesGroupsGetAll", resourceCulture);
            }
        }
        internal static string TerritoriesList {
            get {
                return ResourceManager.GetString("TerritoriesList", resourceCulture);
            }
        }
        internal static string TerritoriesMerge {
            get {
                return ResourceManager.GetString("TerritoriesMerge", resourceCulture);
            }
        }
        internal static string TerritoriesMerged {
            get {
                return ResourceManager.GetString("TerritoriesMerged", resourceCulture);
            }
        }
        internal static string TerritoriesModified {
            get {
                return ResourceManager.GetString("TerritoriesModified", resourceCulture);
            }
        }
        internal static string TerritoriesModify {
            get {
                return ResourceManager.GetString("TerritoriesModify", resourceCulture);
            }
        }
        internal static string TerritoriesQuery {
            get {
                return ResourceManager.GetString("TerritoriesQuery", resourceCulture);
            }
        }
        internal static string TerritoriesQueryQl {
            get {
                return ResourceManager.GetString("TerritoriesQueryQl", resourceCulture);
            }
        }
        internal static string TerritoriesSetOrphaned {
            get {
                return ResourceManager.GetString("TerritoriesSetOrphaned", resourceCulture);
            }
        }
        internal static string TerritoriesValidate {
            get {
                return ResourceManager.GetString("TerritoriesValidate", resourceCulture);
            }
        }
        internal static string TerritoryAccessPointsDetach {
            get {
                return ResourceManager.GetString("TerritoryAccessPointsDetach", resourceCulture);
            }
        }
        internal static string TerritoryAccessPointsDetached {
            get {
                return ResourceManager.GetString("TerritoryAccessPointsDetached", resourceCulture);
            }
        }
        internal static string TerritoryGroupsAdd {
            get {
                return ResourceManager.GetString("TerritoryGroupsAdd", resourceCulture);
            }
        }
        internal static string TerritoryGroupsAdded {
            get {
                return ResourceManager.GetString("TerritoryGroupsAdded", resourceCulture);
            }
        }
        internal static string TerritoryGroupsDelete {
            get {
                return ResourceManager.GetString("TerritoryGroupsDelete", resourceCulture);
            }
        }
        internal static string TerritoryGroupsDeleted {
            get {
                return ResourceManager.GetString("TerritoryGroupsDeleted", resourceCulture);
            }
        }
        internal static string TerritoryGroupsGetByTerritoriesIds {
            get {
                return ResourceManager.GetString("TerritoryGroupsGetByTerritoriesIds", resourceCulture);
            }
        }
        internal static string TerritoryGroupsList {
            get {
                return ResourceManager.GetString("TerritoryGroupsList", resourceCulture);
            }
        }
        internal static string TerritoryGroupsModified {
            get {
                return ResourceManager.GetString("TerritoryGroupsModified", resourceCulture);
            }
        }
        internal static string TerritoryGroupsModify {
            get {
                return ResourceManager.GetString("TerritoryGroupsModify", resourceCulture);
            }
        }
        internal static string TerritoryGroupsMove {
            get {
                return ResourceManager.GetString("TerritoryGroupsMove", resourceCulture);
            }
        }
        internal static string TerritoryGroupsMoved {
            get {
                return ResourceManager.GetString("TerritoryGroupsMoved", resourceCulture);
            }
        }
        internal static string TerritoryManagerAPI {
            get {
                return ResourceManager.GetString("TerritoryManagerAPI", resourceCulture);
            }
        }
    }
}
