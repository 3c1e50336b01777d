/*
 * Holds the fixed identity strings of the Hikvision access-control driver, its face library name
 * and the event id used for its log entries.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.hikvision.acs.module.consts;

internal static class DriverConsts
{
    internal const string BRAND = "Hikvision";
    internal const string MODEL = "Controllers";
    internal const string VERSION = "1.0.0";
    internal const string ASM = "dralaria.driver.hikvision.acs";
    internal const string FACE_LIBRARY_NAME = "IXRARENFaces";
    internal static EventId LogId = new( 161, "Hikvision ACS" );
}
