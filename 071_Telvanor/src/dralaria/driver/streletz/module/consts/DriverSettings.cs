/*
 * Names the string keys of the driver settings, grouped under configuration, region and server
 * section keys, plus per-unit internal type and address keys.
 */
namespace dralaria.driver.streletz.module.consts;

#pragma warning disable 1591

/// <summary>
/// All members are public consts, so their values are copied into any assembly compiled against
/// them. Renaming a key takes effect in those assemblies only once they are rebuilt.
/// </summary>
public class DriverSettings
   {
   public const string CONFIGURATION_SETTINGS = "configuration_settings";

   public const string FSA_COUNT = "fsa_count";
   public const string ACS_COUNT = "acs_count";
   public const string FENCE_COUNT = "fence_count";
   public const string RADAR_COUNT = "radar_count";
   public const string LOOP_COUNT = "loop_count";
   public const string ZONE_GROUP_COUNT = "zone_group_count";

   public const string TIME_OUT_DOWNLOAD = "time_out_download";
   public const string GENERATE_EXCEPTION = "generate_exception";



   public const string REGION_SETTINGS = "region_settings";
   public const string REGION_IN = "region_in";
   public const string REGION_OUT = "region_out";

   public const string PRIORITY = "priority";
   public const string USER_ID = "user_id";
   public const string NAME = "name";
   public const string TIME = "time";

   public const string SERVER_SETTINGS = "server_settings";
   public const string HOST = "host";
   public const string PORT = "port";
   public const string LOGIN = "login";
   public const string PASSWORD = "password";
   public const string TOKEN = "token";


   public const string INTERNAL_TYPE = "internal_type";
   public const string ADDRESS = "address";




   }
