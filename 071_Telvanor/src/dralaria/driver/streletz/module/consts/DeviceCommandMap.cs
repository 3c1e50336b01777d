/*
 * Maps a pair of unit internal type and action id to the GUID of a device command, and the table
 * is fixed once when the class is first used. IsCommandSupported tests whether the pair is a key.
 * GetCommandGuid returns the mapped GUID, or Guid.Empty when the pair is absent, so a caller that
 * must tell those two cases apart checks support first. Eight internal types have entries, each
 * with its own set of action ids, and a type that is not in the map supports no action at all.
 */
using System.Collections.ObjectModel;

namespace dralaria.driver.streletz.module.consts;

/// <summary>
/// With no access modifier this class is internal, so only code in this assembly can look commands
/// up. It keeps no state beyond the one table.
/// </summary>
static class DeviceCommandMap
   {
   /// <summary>
   /// Keys compare by ordinal, case-sensitive string equality: ("AX_STRELETZ_PARTITION", "arm")
   /// finds nothing while "ARM" matches, and a null component simply misses. The inner dictionary
   /// can be reached only through this read-only wrapper, so the table cannot change after type
   /// initialization. A duplicate key or a malformed GUID string here would throw during that
   /// initialization instead. Values need not be unique, since the same GUID appears under more
   /// than one key, so a GUID cannot be turned back into a type and action.
   /// </summary>
   public static readonly IReadOnlyDictionary<(string InternalType, string ActionId), Guid> Commands = new ReadOnlyDictionary<(string, string), Guid>( new Dictionary<(string, string), Guid>
   {
   // ── AX_STRELETZ_PARTITION ──
   { ( "AX_STRELETZ_PARTITION", "ARM" ),               Guid.Parse( "1F9ECC39-C49E-4B41-A809-A1D7BAD867A2" ) },
   { ( "AX_STRELETZ_PARTITION", "DISARM" ),            Guid.Parse( "F989BE22-3743-4381-87E2-0AB6C4354172" ) },
   { ( "AX_STRELETZ_PARTITION", "TO_ALARM" ),          Guid.Parse( "49986087-D147-47BA-925F-5496F79060E9" ) },
   { ( "AX_STRELETZ_PARTITION", "TO_REARM" ),          Guid.Parse( "19437BE8-24DB-469E-813C-4A06C1D6472D" ) },

      // ── AX_STRELETZ_GLOBAL_ZONE_GROUP ──
      { ( "AX_STRELETZ_GLOBAL_ZONE_GROUP", "ARM" ),       Guid.Parse("080EC455-612A-40BB-9D4C-63ED25712262" ) },
   { ( "AX_STRELETZ_GLOBAL_ZONE_GROUP", "DISARM" ),    Guid.Parse("1B12ED1F-3A01-4712-B697-AB126B015D95" ) },
   { ( "AX_STRELETZ_GLOBAL_ZONE_GROUP", "TO_ALARM" ),  Guid.Parse("06DD0066-303A-4956-8D83-C4F57374EB65" ) },
   { ( "AX_STRELETZ_GLOBAL_ZONE_GROUP", "TO_REARM" ),  Guid.Parse("50958397-D303-4929-B6BF-9ACD2ED2683B" ) },

      // ── AX_STRELETZ_GROUP_OUTPUTS ──
      { ( "AX_STRELETZ_GROUP_OUTPUTS", "OFF" ),           Guid.Parse( "4D736AD2-3857-4134-8C61-01FAB0AA9F01" ) },
   { ( "AX_STRELETZ_GROUP_OUTPUTS", "ON" ),            Guid.Parse( "3C33279F-241A-42AB-B4F5-9D4914517AE2" ) },
   { ( "AX_STRELETZ_GROUP_OUTPUTS", "OPEN" ),          Guid.Parse( "3E557B3A-CB9D-46FE-82A0-16E688BF697F" ) },
   { ( "AX_STRELETZ_GROUP_OUTPUTS", "CLOSE" ),         Guid.Parse( "EA074E25-A9C1-4314-B21E-44BF0944EB95" ) },
   { ( "AX_STRELETZ_GROUP_OUTPUTS", "OPEN_ONCE" ),     Guid.Parse( "EEE6EAD5-0C0E-48C1-BA41-598E4552EC40" ) },

   // ── AX_STRELETZ_BSL240_I_DEVICE ──
   { ( "AX_STRELETZ_BSL240_I_DEVICE", "TO_ALARM" ),     Guid.Parse( "FBB45A1A-5AB7-4CB6-99C3-65FE27F95116" ) },
   { ( "AX_STRELETZ_BSL240_I_DEVICE", "GREEN_LED" ),   Guid.Parse( "143F4007-F649-4DB5-B614-DD37CCB6D98D" ) },
   { ( "AX_STRELETZ_BSL240_I_DEVICE", "RED_LED" ),     Guid.Parse( "E345A88F-5B41-44DA-AB6F-9B4E99EDA9F1" ) },
   { ( "AX_STRELETZ_BSL240_I_DEVICE", "LED_OFF" ),     Guid.Parse( "81492F74-FF19-4649-BAF1-09C3533DED3B" ) },
   { ( "AX_STRELETZ_BSL240_I_DEVICE", "ON" ),          Guid.Parse( "38544F8E-A468-4D2E-B8E9-354F23BF5C36" ) },
   { ( "AX_STRELETZ_BSL240_I_DEVICE", "OFF" ),         Guid.Parse( "CAA7E94B-F313-4893-8E18-E7E632AAB2F2" ) },
   { ( "AX_STRELETZ_BSL240_I_DEVICE", "SYNCHRO_TIME" ),Guid.Parse( "5C7742F7-F2D5-4D70-B7B8-CE5F2576ED7F" ) },

      // ── AX_STRELETZ_DEVICE ──
      { ( "AX_STRELETZ_DEVICE", "TO_ALARM" ),             Guid.Parse( "FBB45A1A-5AB7-4CB6-99C3-65FE27F95116" ) },
   { ( "AX_STRELETZ_DEVICE", "RESTART" ),              Guid.Parse( "5C7742F7-F2D5-4D70-B7B8-CE5F2576ED7F" ) },
   { ( "AX_STRELETZ_DEVICE", "SYNCHRO_TIME" ),         Guid.Parse( "5C7742F7-F2D5-4D70-B7B8-CE5F2576ED7F" ) },

   // ── AX_STRELETZ_RROP_RADIO ──
   { ( "AX_STRELETZ_RROP_RADIO", "GREEN_LED" ),        Guid.Parse( "2138B34F-CA92-4429-959C-D9F3F67A0E4A" ) },
   { ( "AX_STRELETZ_RROP_RADIO", "RED_LED" ),          Guid.Parse( "FDB99F41-17D8-4DFA-9864-27A5EDDB8643" ) },
   { ( "AX_STRELETZ_RROP_RADIO", "LED_OFF" ),          Guid.Parse( "5262C5B1-048C-48D6-B9BA-BC426E9ED10E" ) },
   { ( "AX_STRELETZ_RROP_RADIO", "ON" ),               Guid.Parse( "D79082F7-8041-498E-AF53-4B6515FCC6C8" ) },
   { ( "AX_STRELETZ_RROP_RADIO", "OFF" ),              Guid.Parse( "26CA52DD-34EC-4C1F-AB9F-F5E407C0EED6" ) },

   // ── AX_STRELETZ_RROP_PARTITION ──
   { ( "AX_STRELETZ_RROP_PARTITION", "ON" ),            Guid.Parse( "817CB026-A4F3-487A-A66D-D6C894269D43" ) },
   { ( "AX_STRELETZ_RROP_PARTITION", "OFF" ),           Guid.Parse( "8B2A9C3C-FCE0-4AC7-A198-BEDD532E9ADF" ) },

      // ── AX_STRELETZ_BRACELETE ──
      { ( "AX_STRELETZ_BRACELETE", "SEND_SMS" ),        Guid.Parse( "C2BE7A9C-1968-46CD-8B6C-D490249A251F" ) },
       { ( "AX_STRELETZ_BRACELETE", "SEND_MESSAGE" ),    Guid.Parse( "033D0402-3A3A-4BEC-9930-B50C021B6C53" ) },
   }
   );

   /// <summary>Проверяет, поддерживает ли тип устройства указанное действие.</summary>
   public static bool IsCommandSupported( string deviceType, string actionId )
      => Commands.ContainsKey( ( deviceType, actionId ) );

   /// <summary>Возвращает GUID команды для устройства; Guid.Empty если не поддерживается.</summary>
   public static Guid GetCommandGuid( string deviceType, string actionId )
      => Commands.TryGetValue( ( deviceType, actionId ), out var guid ) ? guid : Guid.Empty;
   }
