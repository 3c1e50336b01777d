/*
 * Builds a model of one device object from a JSON string. The constructor parses the JSON into a
 * raw parameter dictionary, then copies it into a settings dictionary in which known keys are
 * renamed to param_ snake_case names and any other key keeps its original name. The display name
 * is then read from the renamed name key, and the internal type is stored last. LeafInternalType
 * reads the part of that type after its final underscore.
 */
using System.Collections.Generic;
using dralaria.driver.apacs.module.utils;

namespace dralaria.driver.apacs.module.models
{
    public class ApacsObject
    {
        public string InternalType { get; set; }
        public string LeafInternalType
        {
            get
            {
                // Split on '_' always yields at least one element, so the last index is valid:
                // "A_B_U45" gives "U45", and a type without '_' gives itself. A null InternalType
                // throws a NullReferenceException here.
                var arr = InternalType.Split('_');
                return arr[arr.Length - 1];
            }
        }
        public string Name { get; set; }
        public string ParentSysId { get; set; }
        
        
        public Dictionary<string, object> ApacsParameters { get; set; } 
        public Dictionary<string, object> Settings { get; set; }
        
        public ApacsObject(string json, string internalType)
        {
            ApacsParameters = JsonParser.JsonToDictionary(json);
            Settings = apacsParametersToSettings(ApacsParameters);

            // Name stays null unless the parsed JSON had a strName key or a raw key already named
            // param_str_name.
            if (Settings.ContainsKey("param_str_name"))
            {
                Name = (string)Settings["param_str_name"];
            }
            
            InternalType = internalType;
        }

        /// <summary>
        /// A new dictionary is built on each call, so Settings and ApacsParameters are separate
        /// dictionaries holding the same values.
        /// </summary>
        private Dictionary<string, object> apacsParametersToSettings(Dictionary<string, object> apacsParameters)
        {
            Dictionary<string, object> settings = new Dictionary<string, object>();
            foreach (var parameter in apacsParameters.Keys)
            {
                switch (parameter)
                {
                    case "sysAddrID":
                        settings.Add("param_sys_addr_id", apacsParameters[parameter]);
                        break;
                    case "strClassID":
                        settings.Add("param_str_class_id", apacsParameters[parameter]);
                        break;
                    case "strName":
                        settings.Add("param_str_name", apacsParameters[parameter]);
                        break;
                    case "strDesc":
                        settings.Add("param_str_desc", apacsParameters[parameter]);
                        break;
                    case "strAlias":
                        settings.Add("param_str_alias", apacsParameters[parameter]);
                        break;
                    case "dtCreateTime":
                        settings.Add("param_dt_create_time", apacsParameters[parameter]);
                        break;
                    case "dtLastModifyTime":
                        settings.Add("param_dt_last_modify_time", apacsParameters[parameter]);
                        break;
                    case "nSiteID":
                        settings.Add("param_n_site_id", apacsParameters[parameter]);
                        break;
                    case "strIPName": 
                        settings.Add("param_str_ip_name", apacsParameters[parameter]);
                        break;
                    case "strIPPortName":
                        settings.Add("param_str_ip_port_name", apacsParameters[parameter]);
                        break;
                    case "wPCID":
                        settings.Add("param_w_pc_id", apacsParameters[parameter]);
                        break;
                    default:
                        // The indexer overwrites instead of throwing. A raw key equal to a renamed
                        // name, such as "param_str_name", replaces the renamed value if it is
                        // enumerated later. If it comes first, the later Add for "strName" throws
                        // an ArgumentException.
                        settings[parameter] = apacsParameters[parameter];
                        break;
                }
            }
            return settings;
        }
    }
}
