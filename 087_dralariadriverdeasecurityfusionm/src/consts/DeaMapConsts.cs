/*
 * Numeric limits and result codes named after the native map library: DEA_MAP_OPOK is 0, and every
 * other code falls in one of two nonzero blocks, 10010 to 10029 and 11000 to 11006.
 */
namespace dralaria.driver.dea_security_fusion.module.consts;

public static class DeaMapConsts
{
    /// <summary>
    /// A name of 60 characters fits the 61-byte ByValTStr name fields of the interop structs, which
    /// keep the last byte for the terminator.
    /// </summary>
    public const int MAX_ZONA_NAME = 60;
    /// <summary>
    /// Sets the length of TDeaMapAreaSectInfo.Links, so changing it changes that struct's native
    /// size by two bytes per link.
    /// </summary>
    public const int MAX_SECT_AREA_LINKS = 128;
    /// <summary>
    /// Zero is the only success value here; the catch paths in DeaMapHandler return 1, which
    /// matches none of these constants.
    /// </summary>
    public const int DEA_MAP_OPOK = 0;
    public const int DEA_MAP_INIT_ALREADYDONE = 10010;
    public const int DEA_MAP_MEM_FAIL = 10011;
    public const int DEA_MAP_INIT_FAIL = 10012;
    public const int DEA_MAP_ADD_SRV_FAIL = 10013;
    public const int DEA_MAP_DEL_SRV_FAIL = 10014;
    public const int DEA_MAP_UNKNOW_SRV = 10015;
    public const int DEA_MAP_CLOSE_FAIL = 10016;
    public const int DEA_MAP_UNKNOW_MODE = 10017;
    public const int DEA_MAP_NOSIG = 10018;
    public const int DEA_MAP_INFOERR = 10019;
    public const int DEA_MAP_SRV_UNKNOW = 10020;
    public const int DEA_MAP_ZONE_UNKNOW = 10021;
    public const int DEA_MAP_GETSIG_ERR = 10022;
    public const int DEA_MAP_CHGMODE_ERR = 10023;
    public const int DEA_MAP_GEN_ERR = 10024;
    public const int DEA_MAP_CTRL_NOT_READY = 10025;
    public const int DEA_MAP_NOLINK = 10026;
    public const int DEA_MAP_TEST_FAIL = 10027;
    public const int DEA_MAP_LOG_OPEN_ERR = 10028;
    public const int DEA_MAP_LOG_CLOSE_ERR = 10029;
    public const int DEA_MAP_BAD_SN = 11000;
    public const int DEA_MAP_TX_TIMEOUT = 11001;
    public const int DEA_MAP_TX_SOCKET_ERR = 11002;
    public const int DEA_MAP_RXBADIP = 11003;
    public const int DEA_MAP_SOCKET_ERR = 11004;
    public const int DEA_MAP_BAD_IP = 11005;
    public const int DEA_MAP_DDIM_NOT_OPEN = 11006;
}
