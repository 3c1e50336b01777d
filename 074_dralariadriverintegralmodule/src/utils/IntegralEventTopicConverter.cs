/*
 * Maps an event topic string to a pair of category and subcategory number by looking for fixed
 * lowercase fragments in it. Categories are tried in a fixed order, and the first fragment found
 * wins. Some categories always give subcategory 0. AccessControl, FireAlarm and VideoSurveillance
 * pick the subcategory from a second fragment search. A topic that matches no category returns
 * (Unknown, -1).
 */
using System;


namespace dralaria.driver.integral.module.utils {
  public static class IntegralEventTopicConverter {
    /// <summary>
    /// Extension method on string. A null topic throws from ToLower, before any matching happens.
    /// </summary>
    public static (IntegralEventType typeId, int eventId) Convert( this string topic ) {
      IntegralEventType category = IntegralEventType.Unknown;
      int subCategory = -1;

      // Lowercasing makes every later search case-insensitive, since all fragments are written in
      // lowercase.
      topic = topic.ToLower();

      // Each test requires IndexOf > 0, so a fragment only counts when it starts after the first
      // character. A topic that begins with the fragment itself does not match.
      if ( topic.IndexOf( "radiationmonitoring" ) > 0 ) {
        category = IntegralEventType.RadiationMonitoring;
        subCategory = 0;
      }
      else if ( topic.IndexOf( "metaldetector" ) > 0 ) {
        category = IntegralEventType.MetalDetector;
        subCategory = 0;
      }
      else if ( topic.IndexOf( "neutronprobing" ) > 0 ) {
        category = IntegralEventType.NeutronProbing;
        subCategory = 0;
      }
      else if ( topic.IndexOf( "steamdetector" ) > 0 ) {
        category = IntegralEventType.SteamDetector;
        subCategory = 0;
      }
      else if ( topic.IndexOf( "gasanalysis" ) > 0 ) {
        category = IntegralEventType.GasAnalysis;
        subCategory = 0;
      }
      else if ( topic.IndexOf( "introscopy" ) > 0 ) {
        category = IntegralEventType.Introscopy;
        subCategory = 0;
      }
      else if ( topic.IndexOf( "accesscontrol" ) > 0 ) {
        category = IntegralEventType.AccessControl;

        // Any AccessControl topic without "accident" becomes subcategory 1, so no AccessControl
        // topic is left at -1.
        if ( topic.IndexOf( "accident" ) > 0 ) {
          subCategory = 0;
        }
        else {
          subCategory = 1;
        }
      }
      else if ( topic.IndexOf( "firealarm" ) > 0 ) {
        // The category word is removed first because it contains both "fire" and "alarm". Without
        // this, the "alarm" test would always succeed. Example: "tns1:firealarm/fault" becomes
        // "tns1:/fault", which gives 1. A topic with none of the three words keeps -1.
        topic = topic.Replace( "firealarm", "" );
        category = IntegralEventType.FireAlarm;

        if ( topic.IndexOf( "alarm" ) > 0 ) {
          subCategory = 0;
        }
        else if ( topic.IndexOf( "fault" ) > 0 ) {
          subCategory = 1;
        }
        else if ( topic.IndexOf( "fire" ) > 0 ) {
          subCategory = 2;
        }
      }
      else if ( topic.IndexOf( "videosurveillance" ) > 0 ) {
        category = IntegralEventType.VideoSurveilance;
        
        // None of these fragments contains another, so their order does not change the result. An
        // unlisted event keeps subcategory -1 with the VideoSurveilance category.
        if ( topic.IndexOf( "authorization" ) > 0 ) {
          subCategory = 0;
        }
        else if ( topic.IndexOf( "channelconnect" ) > 0 ) {
          subCategory = 1;
        }
        else if ( topic.IndexOf( "channeldisconnect" ) > 0 ) {
          subCategory = 2;
        }
        else if ( topic.IndexOf( "copydbrecordrequest" ) > 0 ) {
          subCategory = 3;
        }
        else if ( topic.IndexOf( "deleterecordrequest" ) > 0 ) {
          subCategory = 4;
        }
        else if ( topic.IndexOf( "editdbrecordrequest" ) > 0 ) {
          subCategory = 5;
        }
        else if ( topic.IndexOf( "motiondetectortrigger" ) > 0 ) {
          subCategory = 6;
        }
        else if ( topic.IndexOf( "readrecordrequest" ) > 0 ) {
          subCategory = 7;
        }
        else if ( topic.IndexOf( "recordturnoff" ) > 0 ) {
          subCategory = 8;
        }
        else if ( topic.IndexOf( "recordturnon" ) > 0 ) {
          subCategory = 9;
        }
        else if ( topic.IndexOf( "serverpoweroff" ) > 0 ) {
          subCategory = 10;
        }
        else if ( topic.IndexOf( "serverpoweron" ) > 0 ) {
          subCategory = 11;
        }
      }
      else if ( topic.IndexOf( "vehicleinspectionsystem" ) > 0 ) {
        category = IntegralEventType.VehicleInspection;
        subCategory = 0;
      }

      return ( category, subCategory );
    }
  }
}
