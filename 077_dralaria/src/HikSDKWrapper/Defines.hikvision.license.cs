/*
 * Gives names to numeric device type codes held in a 16-bit unsigned enum, so code can compare or
 * switch on a name instead of a bare number. The code is only declarations, with no logic or
 * state. The first 27 members take their numbers from their position. Every later member states
 * its number outright. The stated numbers rise with each member from 28 up to 6201, so no two
 * names share a value, and many numbers in between have no name.
 */
namespace HikSDKWrapper
{
    /// <summary>
    /// Declared with no access modifier inside a namespace, so the enum is internal to this
    /// assembly. Its ushort base makes every value two bytes wide, from 0 to 65535.
    /// default(DeviceTypeEnum) is 0, which has no member, so a zeroed field or an unset variable
    /// holds an unnamed value rather than DVR. A runtime unchecked cast of an out-of-range number
    /// wraps: 70000 becomes 70000 - 65536 = 4464, which has no name either.
    /// </summary>
    enum DeviceTypeEnum : ushort
    {
        /// <summary>
        /// 1-DVR【数字硬盘录像机】
        /// </summary>
        DVR = 1,

        /// <summary>
        /// 2-ATM DVR【ATM 机硬盘录像机】
        /// </summary>
        ATMDVR,

        /// <summary>
        /// 3-DVS【数字视频服务器】
        /// </summary>
        DVS,

        /// <summary>
        /// 4-DEC【数字解码器】
        /// </summary>
        DEC,

        /// <summary>
        /// 5-ENC_DEC【编解码器】
        /// </summary>
        ENC_DEC,

        /// <summary>
        /// 6-DVR_HC【海康 DVR(8000HC)】
        /// </summary>
        DVR_HC,

        /// <summary>
        /// 7-DVR_HT【海康 DVR(8000HT)】
        /// </summary>
        DVR_HT,

        /// <summary>
        /// 8-DVR_HF【海康 DVR(8000HF)】
        /// </summary>
        DVR_HF,

        /// <summary>
        /// 9-DVR_HS【海康 DVR(8000HS)】
        /// </summary>
        DVR_HS,

        /// <summary>
        /// 10-DVR_HTS【26 海康 DVR(8000HT-S)】
        /// </summary>
        DVR_HTS,

        /// <summary>
        /// 11-DVR_HB，海康 MATRIX(8000HB)】
        /// </summary>
        DVR_HB,

        /// <summary>
        /// 12-DVR_HCS【海康 DVR(8000HC-S)】
        /// </summary>
        DVR_HCS,

        /// <summary>
        /// 13-DVS_A【车载 DVS】
        /// </summary>
        DVS_A,

        /// <summary>
        /// 14-DVR_HC_S 带 MIRROR【海康 DVR(8000HM-S)】
        /// </summary>
        DVR_HC_S,

        /// <summary>
        /// 15-DVR_HT_S 带 MIRROR【海康 DVR(8000HT-S)】
        /// </summary>
        DVR_HT_S,

        /// <summary>
        /// 16-DVR_HF_S 带 MIRROR【海康 DVR(8000HF-S)】
        /// </summary>
        DVR_HF_S,

        /// <summary>
        /// 17-DVR_HS_S 带 MIRROR【海康 DVR(8000HS-S)】
        /// </summary>
        DVR_HS_S,

        /// <summary>
        /// 18-ATM DVR 压缩型【ATM 机硬盘录像机】
        /// </summary>
        ATMDVR_S,

        /// <summary>
        /// 19-LOWCOST_DVR【低成本系列 DVR_P】
        /// </summary>
        LOWCOST_DVR,

        /// <summary>
        /// 20-DEC_MAT【矩阵解码器】
        /// </summary>
        DEC_MAT,

        /// <summary>
        /// 21-DVR_MOBILE【手机监控主机】
        /// </summary>
        DVR_MOBILE,

        /// <summary>
        /// 该设备类型即将废弃（统一替换为 DVR_HD_SL and DVR_HD_S），定义上会造成混淆。
        /// <para>22-DVR_HD_S，海康 DVR(8000HD-S)</para>
        /// </summary>
        DVR_HD_S,

        /// <summary>
        /// 23-DVR_HD_SL，海康 DVR(8000HD-SL)
        /// </summary>
        DVR_HD_SL,

        /// <summary>
        /// 24 海康 DVR 720P 系列【8000HC-SL 系列】
        /// </summary>
        DVR_HC_SL,

        /// <summary>
        /// 25-DVR_HS_ST【海康 DVR(8000HS-ST)】
        /// </summary>
        DVR_HS_ST,

        /// <summary>
        /// 26-DVS_HW【海康 DVS-HW】
        /// </summary>
        DVS_HW,

        /// <summary>
        /// 27-DS630X_D【海康 DVR(DS630X/D 系列)】
        /// </summary>
        DS630X_D,

        /// <summary>
        /// 28-DS640X_HD【海康 DVR(DS640X/HD 系列)】<para/>
        /// 29-DS610X_D【海康 DVR(DS610X/D 系列)】<para/>
        /// 30-IPCAM【海康 IPCAM(DS610X/IPC 系列)】<para/>
        /// 31-MEGA_IPCAM【海康 200 万 IPCAM(200 万 8000 系列)】<para/>
        /// 32-IPCAM_X62MF【海康 300 万 IPC(DS2x62MF 系列)】<para/>
        /// </summary>
        DS640X_HD = 28, 
        /// <summary>
        /// From DS640X_HD on, each member carries its own number, so inserting a name anywhere
        /// below leaves the others unchanged. The implicit run above is order-sensitive: DVR is 1
        /// and each later name adds one, ending at DS630X_D = 27. Inserting or moving a name there
        /// renumbers everything after it up to 27.
        /// </summary>
        DS610X_D = 29, 
        IPCAM = 30, 
        MEGA_IPCAM = 31, 
        IPCAM_X62MF = 32,

        /// <summary>
        /// 35-ITCCAM【海康交通卡口 IPC (DS86XX-ITM)】<para/>
        /// 38-ZOOMCAM【海康带伸缩镜头的网络摄像机(DS2132)】<para/>
        /// 40-IPDOME【海康网络高速球(DH1 系列)】<para/>
        /// 41-IPDOME_MEGA200【海康 200 万网络高速球(DS2032-D)】<para/>
        /// 42-IPDOME_MEGA130【海康 1.3 兆 1/4 网络高速球(DS2032-DV)】<para/>
        /// </summary>
        ITCCAM = 35, 
        /// <summary>
        /// No member uses 33, 34, 36, 37 or 39. Casting one of those numbers still yields a
        /// DeviceTypeEnum, but ToString returns the digits, such as "36", instead of a name.
        /// </summary>
        ZOOMCAM = 38, 
        IPDOME = 40, 
        IPDOME_MEGA200 = 41, 
        IPDOME_MEGA130 = 42, 
        TII_IPCAM = 44, 
        /// <summary>
        /// Enum.IsDefined needs a value of the enum's ushort type or of the enum itself. Passing an
        /// int such as 50 throws ArgumentException instead of returning true, so convert to ushort
        /// first when checking a raw code.
        /// </summary>
        IPMOD = 50, 
        IDS6501_HF_P = 60, 
        IDS6101_HF_A = 61, 
        IDS6002_HF_B = 62, 
        IDS6101_HF_B = 63, 
        IDS52XX = 64, 
        IDS90XX = 65, 
        IDS8104_AHL_S_HX = 66, 
        IDS8104_AHL_S_H = 67, 
        IDS91XX = 68, 
        IIP_CAM_B = 69, 
        DS71XX_H = 71, 
        DS72XX_H_S = 72, 
        DS73XX_H_S = 73, 
        DS72XX_HF_S = 74, 
        DS73XX_HFI_S = 75, 
        DS76XX_H_S = 76, 
        DS76XX_N_S = 77, 
        DS81XX_HS_S = 81, 
        DS81XX_HL_S = 82, 
        DS81XX_HC_S = 83, 
        DS81XX_HD_S = 84, 
        DS81XX_HE_S = 85, 
        DS81XX_HF_S = 86, 
        DS81XX_AH_S = 87, 
        DS81XX_AHF_S = 88, 
        DS90XX_HF_S = 90, 
        DS91XX_HF_S = 91, 
        DS91XX_HD_S = 92, 
        IDS90XX_A = 93, 
        IDS91XX_A = 94, 
        DS95XX_N_S = 95, 
        DS96XX_N_SH = 96, 
        DS90XX_HF_SH = 97, 
        DS91XX_HF_SH = 98, 
        /// <summary>
        /// The numbers jump from 98 to 105 here. Values 99 to 104 have no name.
        /// </summary>
        DS_65XXHC = 105, 
        DS_65XXHC_S = 106, 
        DS_65XXHF = 107, 
        DS_65XXHF_S = 108, 
        DS_6500HF_B = 109, 
        IVMS_6200_C = 110, 
        IVMS_6200_B = 111, 
        DS_72XXHV_ST15 = 112, 
        DS_72XXHV_ST20 = 113, 
        /// <summary>
        /// IVMS_6200_T and the IVMS_6200_BP that follows differ by only one number. Choosing the
        /// neighbouring name changes the numeric code used.
        /// </summary>
        IVMS_6200_T = 114,

        #region [EXTRA TYPES]

        /// <summary>
        /// [alarmer] 需要用此类型用于注册。
        /// </summary>
        IVMS_6200_BP = 115,
        /// <summary>
        /// The members flagged in their notes as needed for registration (115, 127, 128, 135, 152,
        /// 851 and 4002) are separate values from unflagged neighbours such as 116. Only the
        /// flagged numbers carry that note.
        /// </summary>
        DS_81XXHC_ST = 116, 
        DS_81XXHS_ST = 117, 
        DS_81XXAH_ST = 118, 
        DS_81XXAHF_ST = 119, 
        DS_66XXDVS = 120, 
        DS_1964_B10 = 121, 
        DS_B10N04_IN = 122, 
        DS_B10N04_OUT = 123, 
        DS_B10N04_INTEL = 124, 
        DS_6408HFH_B10E_RM = 125, 
        DS_B10N64F1_RTM = 126,

        /// <summary>
        /// [alarmer] 需要用此类型用于注册。
        /// </summary>
        DS_B10N64F1D_RTM = 127,

        /// <summary>
        /// [alarmer] 需要用此类型用于注册。
        /// </summary>
        DS_B10_SDS = 128, 
        DS_B10_DS = 129, 
        DS_6401HFH_B10V = 130, 
        DS_6504D_B10B = 131, 
        DS_6504D_B10H = 132, 
        DS_6504D_B10V = 133, 
        DS_6408HFH_B10S = 134,

        /// <summary>
        /// [alarmer] 需要用此类型用于注册。
        /// </summary>
        /// <remarks>DS_18XX_N DS_18XXN_B10V_CLASS 1882、1808 类派生的型号。</remarks>
        DS_18XX_N = 135, 

        /// <summary>
        /// Numbers 137 to 140 are skipped after this member, so the next name, DS_18XX_PTZ, is 141,
        /// not 137.
        /// </summary>
        DS_6504HF_B10F_CLASS = 136, 
        DS_18XX_PTZ = 141, 
        DS_19AXX = 142, 
        /// <summary>
        /// Values 143 and 147 are also unnamed. DS_19CXX and DS_1HXX follow those gaps.
        /// </summary>
        DS_19CXX = 144, 
        DS_19DXX = 145, 
        DS_19XX = 146, 
        DS_1HXX = 148, 
        DS_PEAXX = 149, 
        DS_PWXX = 150, 
        DS_PMXX = 151, 

        /// <summary>
        /// [alarmer] 需要用此类型用于注册。
        /// </summary>
        DS_19DXX_S = 152, 

        #endregion

        /// <summary>
        /// The region directives around the preceding members only fold the editor view. They do
        /// not affect numbering, which resumes here at 161 because each member's number is written
        /// out.
        /// </summary>
        DS_C10H = 161, 
        DS_C10N_BI = 162, 
        DS_C10N_DI = 163, 
        DS_C10N_SI = 164, 
        DS_C10N_DO = 165, 
        DS_C10N_SERVER = 166, 
        IDS_8104_AHFL_S_H = 171, 
        IDS_65XX_HF_A = 172, 
        IDS90XX_HF_RH = 173, 
        IDS91XX_HF_RH = 174, 
        IDS_65XX_HF_B = 175, 
        IDS_65XX_HF_P = 176, 
        IVMS_6200_F = 177, 
        IVMS_6200_A = 178, 
        IVMS_6200_F_S = 179, 
        DS90XX_HF_RH = 181, 
        DS91XX_HF_RH = 182,

        /// <summary>
        /// 模拟视频安全系统
        /// </summary>
        DS78XX_SE = 183, 
        /// <summary>
        /// Value 184 has no member. The run continues at 185 after DS78XX_SE = 183.
        /// </summary>
        DS81XXHW_S = 185, 
        DS81XXHW_ST = 186, 
        DS91XXHW_ST = 187, 
        DS91XX_ST = 188, 
        DS81XX_ST = 189, 
        DS81XXH_ST = 190, 
        DS73XXH_ST = 191, 
        DS81XX_SX = 192, 
        /// <summary>
        /// Value 193 is skipped, so DS96XXN_ST is 194 and the next two names are 195 and 196.
        /// </summary>
        DS96XXN_ST = 194, 
        DS86XXN_ST = 195, 
        DS80XXHF_ST = 196, 
        DS90XXHF_ST = 197, 
        DS76XXN_ST = 198,

        /// <summary>
        /// 揽胜系列 NVR 接收机
        /// </summary>
        DS_9664N_RX = 199, 

        /// <summary>
        /// The codes 200 to 205 are named, then the next code is 210. Values 206 to 209 stay
        /// unnamed.
        /// </summary>
        ENCODER_SERVER = 200, 
        DECODER_SERVER = 201, 
        PCNVR_SERVER = 202, 
        CVR_SERVER = 203, 
        DS_91XXHFH_ST = 204, 
        DS_66XXHFH = 205, 
        TRAFFIC_TS_SERVER = 210,

        /// <summary>
        /// 智能采集设备 iVMS-5200H【vehicle analysis ST】
        /// </summary>
        TRAFFIC_VAR = 211, 

        /// <summary>
        /// IPCALL sits between TRAFFIC_VAR = 211 and SAN_SERVER = 213. The three numbers are
        /// consecutive but stated separately, so removing one does not move the others.
        /// </summary>
        IPCALL = 212,

        /// <summary>
        /// Smart-Anti-torture Server
        /// </summary>
        SAN_SERVER = 213, 

        #region [EXTRA TYPES]

        /// <summary>
        /// A second block of stated numbers starts at 301. Values 214 to 300 have no name.
        /// </summary>
        DS_B11_M_CLASS = 301, 
        DS_B12_M_CLASS = 302, 
        DS_6504HF_B11_CLASS = 303, 
        DS_6504HF_B12_CLASS = 304, 
        DS_6401HFH_B11V_CLASS = 305, 
        DS_6401HFH_B12V_CLASS = 306, 
        DS_6408HFH_B11S_CLASS = 307, 
        DS_6408HFH_B12S_CLASS = 308, 
        DS_6504D_B11H_CLASS = 309, 
        DS_6504D_B11B_CLASS = 310, 
        DS_6504D_B12B_CLASS = 311, 
        DS_6504D_B11V_CLASS = 312, 
        DS_6504D_B12V_CLASS = 313, 
        DS_6401HFH_B10R_CLASS = 314, 
        DS_6401HFH_B10D_CLASS = 315, 
        DS_6401HFH_B10H_CLASS = 316, 
        DS_6401HFH_B11R_CLASS = 317, 
        DS_6401HFH_B11D_CLASS = 318, 
        DS_6401HFH_B11H_CLASS = 319, 
        DS_6401HFH_B12R_CLASS = 320, 
        DS_6401HFH_B12D_CLASS = 321, 
        DS_6401HFH_B12H_CLASS = 322, 
        DS_65XXD_B10Ex_CLASS = 323, 
        DS_6516HW_B10_CLASS = 324, 
        /// <summary>
        /// Values 325 to 327 are skipped before this member, and 334 is skipped later in the same
        /// block.
        /// </summary>
        DS_6504D_B11Ex_CLASS = 328, 
        DS_6504D_B12Ex_CLASS = 329, 
        DS_6512_B11_CLASS = 330, 
        DS_6512_B12_CLASS = 331, 
        DS_6504D_B10H_CLASS = 332, 
        DS_65XXT_B10_CLASS = 333, 
        DS_65XXD_B10_CLASS = 335, 
        DS_IVMSE_B10X_CLASS = 336, 
        DS_6532D_B10ES_CLASS = 337, 
        DS_6508HFH_B10ES_CLASS = 338, 
        DS_82NCG_CLASS = 340, 
        DS_82VAG_CLASS = 341, 
        DS_1802XXF_B10_CLASS = 342, 
        iDS_6504_B10EVAC_CLASS = 343, 
        iDS_6504_B10EDEC_CLASS = 344, 
        DS_6402HFH_B10EV_CLASS = 345, 
        DS_6402HFH_B10ED_CLASS = 346, 
        DS_6402HFH_B10EH_CLASS = 347, 
        DS_6404HFH_B10T_RX_CLASS = 348, 
        DS_6504D_AIO_CLASS = 349, 
        DS_IVMST_B10_CLASS = 350, 
        DS_6402_AIO_CLASS = 351, 
        DS_iVMSE_AIO_CLASS = 352, 
        DS_AIO_M_CLASS = 353, 
        DS_6508HF_B10E_CLASS = 355, 
        DS_6404HFH_B10ES_CLASS = 356, 
        DS_6402HFH_B10ER_CLASS = 358, 
        DS_6404HFH_B10T_RM_CLASS = 361, 
        DS_6516D_B10EB_CLASS = 362, 
        DS_6516D_B10ES_CLASS = 363, 
        DS_6508_B11E_CLASS = 365, 
        DS_6402_B11ES_CLASS = 366, 
        DS_6402_B11EV_CLASS = 367, 
        DS_6402_B11ER_CLASS = 368, 
        DS_6402_B11ED_CLASS = 369, 
        DS_6402_B11EH_CLASS = 370, 
        DS_6516D_B11EB_CLASS = 371, 
        DS_6516D_B11ES_CLASS = 372, 
        DS_6508_B12E_CLASS = 373, 
        DS_6402_B12ES_CLASS = 375, 
        DS_6402_B12EV_CLASS = 376, 
        DS_6402_B12ER_CLASS = 377, 
        DS_6402_B12ED_CLASS = 378, 
        DS_6402_B12EH_CLASS = 379, 
        DS_6516D_B12EB_CLASS = 380, 
        DS_iVMSE_AIO_8100x_CLASS = 381, 
        DS_iVMSE_AIO_87x_CLASS = 382, 
        DS_6532D_B11ES_CLASS = 384, 
        DS_6532D_B12ES_CLASS = 385, 
        /// <summary>
        /// A new range begins at 400. Numbers 386 to 399 are unnamed, and inside this range 430,
        /// 434 and 435 are skipped.
        /// </summary>
        DS_B20_MSU_NP = 400, 
        DS_6416HFH_B20S = 401, 
        DS_6416HFH_B20_RM = 402, 
        DS_6564D_B20D = 403, 
        DS_6564D_B20H = 404, 
        DS_6564D_B20V = 405, 
        DS_B20_6516D_DEV_CLASS = 406, 
        DS_6408HFH_B20V = 407, 
        DS_MMC_B20_CLASS = 408, 
        DS_CARD_CHIP_B20_CLASS = 409, 
        DS_6564D_B20B_DEV_CLASS = 410, 
        DS_6564D_B20S_DEV_CLASS = 411, 
        DS_6532HF_B20B_DEV_CLASS = 412, 
        DS_6408HFH_B20D_DEV_CLASS = 413, 
        DS_6408HFH_B20H_DEV_CLASS = 414, 
        DS_IVMSE_B20_CLASS = 415, 
        DS_6402HFH_B20Y_DEV_CLASS = 416, 
        DS_6508HW_B20_DEV_CLASS = 417, 
        DS_B20N128Fx_B20_DEV_CLASS = 418, 
        DS_AIO_MCU_NP_DEV_CLASS = 419, 
        DS_6402_AIO_EV_DEV_CLASS = 420, 
        DS_6508D_AIO_EV_DEV_CLASS = 421, 
        DS_6508D_AIO_ED_DEV_CLASS = 422, 
        DS_6508D_AIO_EH_DEV_CLASS = 423, 
        DS_6508HD_B20F_DEV_CLASS = 424, 
        DS_6402HFH_B20ES_DEV_CLASS = 425, 
        DS_6532D_B20_DEV_CLASS = 426, 
        DS_IVMST_B20_DEV_CLASS = 427, 
        DS_6416HFH_B20DD_DEV_CLASS = 428, 
        DS_6441VS_B20_DEV_CLASS = 429, 
        DS_6404HFH_B20T_CLASS = 431, 
        DS_FS22_B20_DEV_CLASS = 432, 
        DS_IVMSE_B20UH_DEV_CLASS = 433, 
        DS_6404HFH_B20Fx_DEV_CLASS = 436, 
        DS_N128x_B20Fy_CLASS = 437, 
        DS_181600F_B20_CLASS = 438, 
        DS_6904UD_B20H_CLASS = 439, 
        DS_B21_MCU_NP_CLASS = 440, 
        DS_B21_S10_x_CLASS = 441, 
        DS_6402HFH_B21D_CLASS = 442, 
        DS_6508HD_B21D_CLASS = 443, 
        DS_iVMSE_B21HW_CLASS = 444, 

        #endregion

        /// <summary>
        /// Numbering jumps from 444 to 501. Any code in 445 to 500 converts to an unnamed value.
        /// </summary>
        DS_C10S = 501, 
        /// <summary>
        /// From here the C10N names run 551 to 557 without gaps. Each is stated explicitly, so
        /// their order in the source does not set their values.
        /// </summary>
        DS_C10N_SDI = 551,

        /// <summary>
        /// 接 C10-N 服务器用，SDI 视频输入
        /// </summary>
        DS_C10N_BIW = 552,

        /// <summary>
        /// 接 C10-N 服务器用，模拟视频输入;
        /// </summary>
        DS_C10N_DON = 553,

        /// <summary>
        /// 接 C10-N 服务器用，TVI 视频输出;
        /// </summary>
        DS_C10N_TVI = 554, 
        /// <summary>
        /// DS_C10N_DI2 is a distinct value (555) from DS_C10N_DI (163) earlier in the list, so the
        /// two names are not interchangeable.
        /// </summary>
        DS_C10N_DI2 = 555, 
        DS_C10N_AUDIO_OUT = 556, 
        DS_C10N_AUDIO_IN = 557,

        /// <summary>
        /// C20-N 服务器
        /// </summary>
        DS_C20N = 570,

        /// <summary>
        /// 接 C10-N 服务器或 C20-N 服务器用，支持 BNC 输入或输出
        /// </summary>
        DS_C20N_BNC = 571,

        /// <summary>
        /// 接 C10-N 服务器或 C20-N 服务器用，支持 DVI 输入或输出
        /// </summary>
        DS_C20N_DVI = 572,

        /// <summary>
        /// 支持 DP(DisplayPort) 输出
        /// </summary>
        DS_C20N_DP = 573,

        /// <summary>
        /// 接 C10-N 服务器或 C20-N 服务器用，支持 BNC 输出
        /// </summary>
        DS_C20N_OUT = 574, 
        /// <summary>
        /// The codes 601 to 605 are consecutive and follow the C20N range that ends at 574.
        /// </summary>
        DS_19M00_MN = 601, 
        DS_KH8302_A = 602, 
        DS_KD8101_2 = 603, 
        DS_KM8301 = 604, 
        DS_KVXXXX_XX = 605, 
        /// <summary>
        /// Value 702 has no member, so DS_65XXD is 703, not the next number after 701.
        /// </summary>
        DS64XXHD_T = 701, 
        DS_65XXD = 703, 
        DS63XXD_T = 704,

        /// <summary>
        /// see single crowd statistic 智能单帧图像统计中心. cns DS-96000-NT/S DS-9000
        /// </summary>
        SCE_SERVER = 705, 

        /// <summary>
        /// 高清系列混合硬盘 DVR DS-6+1XXD-S
        /// </summary>
        DS_64XXHD_S = 706, 

        /// <summary>
        /// Codes 707 to 713 continue the run begun at 701. The next named value is DS_D20XX = 750.
        /// </summary>
        DS_68XXT = 707, 
        DS_65XXD_T = 708, 
        DS_65XXHD_T = 709, 
        DS_69XXUD = 710, 
        DS_65XXUD = 711, 
        DS_65XXUD_L = 712, 
        DS_65XXUD_T = 713, 
        DS_D20XX = 750,

        /// <summary>
        /// 大屏解码器基类（DS-C50S）
        /// </summary>
        DS_C50S = 751, 
        DS_D50XX = 752, 
        DS_D40 = 760, 
        DS_65VMXX = 770, 
        DS_65VTXX = 771, 
        DS_65VTA = 772, 
        DS_65VT_RX = 773,

        /// <summary>
        /// DS_CS_SERVER = 800 stands alone between 773 and 850. No other code in 774 to 849 has a
        /// name.
        /// </summary>
        DS_CS_SERVER = 800, 
        DS_K260X = 850,

        /// <summary>
        /// 键盘(DS-1TXXX)
        /// <para/>
        /// [alarmer] 通过此类型注册后， EHome v5.0（usePSS=false） 。 远程参数配置能正常编辑和获取）
        /// </summary>
        DS_K1TXXX = 851,

        /// <summary>
        /// Value 853 has no member. The next member is 854.
        /// </summary>
        DS_K280X = 852,

        /// <summary>
        /// Values 855 and 866 to 899 are unnamed around this run, which ends at DS_K2M0016AX = 865.
        /// </summary>
        DS_K1T80X = 854, 
        RAC_6X00 = 856, 
        DS_K2602_AX = 857, 
        DS_K1T803F = 858, 
        DS_K2700 = 859, 
        DS_K270X = 860, 
        DS_K1T500S = 861, 
        DS_K1A801F = 862, 
        DS_K1T600X = 863, 
        DS_K22X = 864, 
        DS_K2M0016AX = 865,

        /// <summary>
        /// 矩阵(DS-6800M)
        /// </summary>
        DS_6800M = 900,

        /// <summary>
        /// DS_68NTH = 901 falls between DS_6800M = 900 and DS_D60S = 902, each stated separately.
        /// </summary>
        DS_68NTH = 901,

        /// <summary>
        /// 智能操作站设备 遥控器 声麦
        /// </summary>
        DS_D60S = 902, 

        /// <summary>
        /// The next named code after DS_D10 = 931 is 951.
        /// </summary>
        DS_D10 = 931,

        /// <summary>
        /// 金融行业客户端哑设备
        /// </summary>
        DS_3K0X_NM = 951,

        /// <summary>
        /// 新金融行业客户端
        /// </summary>
        DS_3E2328 = 952,

        /// <summary>
        /// 智能联动产品
        /// </summary>
        SCREEN_LINK_SERVER = 971, 
        DS_D51OPSXX = 972, 
        /// <summary>
        /// A four-digit range starts here at 1001. Codes 1001 to 1004, then 1010 to 1015, are
        /// named.
        /// </summary>
        IP_PTSYS_MEGA200 = 1001, 
        IPCAM_FISHEYE = 1002, 
        IPCAM_FISHEYE_E = 1003, 
        IPCAM_BINOCULAR = 1004, 
        IPCAM_365 = 1010, 
        IPCAM_R0 = 1011, 
        IPCAM_R1 = 1012, 
        IPCAM_R2 = 1013, 
        IPCAM_R3 = 1014, 
        IPCAM_R4 = 1015, 
        /// <summary>
        /// This run, 1110 to 1115, parallels the IPCAM_R run 1010 to 1015 with each code 100
        /// higher, but the values are still independent.
        /// </summary>
        IPDOME_365 = 1110, 
        IPDOME_R0 = 1111, 
        IPDOME_R1 = 1112, 
        IPDOME_R2 = 1113, 
        IPDOME_R3 = 1114, 
        IPDOME_R4 = 1115, 
        /// <summary>
        /// ITCCAM_R3 = 1211 is a separate value from ITCCAM = 35 near the top of the list.
        /// </summary>
        ITCCAM_R3 = 1211,

        /// <summary>
        /// 智能一体机 DS-KAB82XX-UEE
        /// </summary>
        UAV_S = 1300, 

        /// <summary>
        /// Codes 1400 to 1402 are named before the list jumps to 2001.
        /// </summary>
        TRAFFIC_ECT = 1400, 
        TRAFFIC_PARKING_SERVER = 1401, 
        TRAFFIC_TME = 1402, 
        /// <summary>
        /// The 2001 to 2020 run is unbroken. Any code in that span maps to exactly one name.
        /// </summary>
        DS90XXHW_ST = 2001, 
        DS72XXHX_SH = 2002, 
        DS_92XX_HF_ST = 2003, 
        DS_91XX_HF_XT = 2004, 
        DS_90XX_HF_XT = 2005, 
        DS_73XXHX_SH = 2006, 
        DS_72XXHFH_ST = 2007, 
        DS_67XXHF_SATA = 2008, 
        DS_67XXHW = 2009, 
        DS_67XXHW_SATA = 2010, 
        DS_67XXHF = 2011, 
        DS_72XXHF_SV = 2012, 
        DS_72XXHW_SV = 2013, 
        DS_81XXHX_SH = 2014, 
        DS_71XXHX_SL = 2015, 
        DS_76XXH_ST = 2016, 
        DS_73XXHFH_ST = 2017, 
        DS_81XXHFH_ST = 2018, 
        DS_72XXHFH_SL = 2019, 
        DS_FDXXCGA_FLT = 2020, 
        /// <summary>
        /// A run from 2100 to 2109 follows. Values 2021 to 2099 have no member.
        /// </summary>
        IDS_91XX_HF_ST_A = 2100, 
        IDS_91XX_HF_ST_B = 2101, 
        IDS_90XX_HF_ST_A = 2102, 
        IDS_90XX_HF_ST_B = 2103, 
        IDS_81XX_HF_ST_A = 2104, 
        IDS_81XX_HF_ST_B = 2105, 
        IDS_80XX_HF_ST_A = 2106, 
        IDS_80XX_HF_ST_B = 2107, 
        IDS_8104_AHFL_ST = 2108, 
        IDS_2CD6812F_C = 2109,

        /// <summary>
        /// NVR 设备列表
        /// </summary>
        DS_77XXN_ST = 2201, 
        /// <summary>
        /// NVR entries begin at 2201 and run to 2226. 2227 to 2229 are skipped before 2230.
        /// </summary>
        DS_95XX_N_ST = 2202, 
        DS_85XX_N_ST = 2203, 
        DS_96XX_N_XT = 2204, 
        DS_76XX_N_SE = 2205, 
        DS_86XXSN_SX = 2206, 
        DS_96XX_N_RX = 2207, 
        DS_71XXN_SL = 2208, 
        CS_N1_1XX = 2209, 
        DS_71XXN_SN = 2210, 
        CS_N1_2XX = 2211, 
        DS_76XX_N_SHT = 2212, 
        DS_96XXX_N_E = 2213, 
        DS_76XXN_EX = 2214, 
        DS_77XXN_E4 = 2215, 
        DS_86XXN_E8 = 2216, 
        DS_9616N_H8 = 2217, 
        DS_72XXHX_EX_GXY = 2218, 
        DS_76XXN_EX_GXY = 2219, 
        DS_72XXHXH_SH_21 = 2220, 
        DS_72XXHXH_SH_31 = 2221, 
        DS_73XXHXH_SH_31 = 2222, 
        DS_81XXHXH_SH_31 = 2223, 
        DS_71XXHXH_SH_21 = 2224, 
        DS_71XXHXH_SH_31 = 2225, 
        /// <summary>
        /// DS_NBXX_N_E1_X = 2226 is the last code in the unbroken run that started at 2201.
        /// </summary>
        DS_NBXX_N_E1_X = 2226,

        /// <summary>
        /// NVR 家用
        /// </summary>
        DS_96XXN_FX = 2230, 
        DS_86XXN_FX = 2231,

        /// <summary>
        /// NVR Super
        /// </summary>
        DS_96XXXN_HX = 2232, 
        DS_86XXN_I = 2233,

        /// <summary>
        /// NVR iDS
        /// </summary>
        DS_77XX_N_I = 2234, 
        DS_76XX_N_I = 2235, 
        DS_78XX_N_I = 2236, 
        DS_96XXXN_IX = 2237, 
        DS_90XXHXH_XT = 2238, 
        /// <summary>
        /// PCNVR_IVMS_4200 = 2301 is a separate code from PCNVR_SERVER = 202 earlier in the list.
        /// </summary>
        PCNVR_IVMS_4200 = 2301, 

        /// <summary>
        /// IVMS_6200_TP, TF and D take 2401 to 2403. They are separate values from the
        /// shorter-suffixed IVMS_6200 names in the 100s.
        /// </summary>
        IVMS_6200_TP = 2401, 
        IVMS_6200_TF = 2402, 
        IVMS_6200_D = 2403,

        /// <summary>
        /// Value 2404 is skipped, so the IDS_81XXAHW group runs 2405 to 2409.
        /// </summary>
        IDS_81XXAHW_ST = 2405, 
        IDS_81XXAHW_SP = 2406, 
        IDS_81XXAHWL_ST = 2407, 
        IDS_81XXAHWL_SP = 2408, 
        IDS_9616N_H8 = 2409,

        /// <summary>
        /// The DS_81XXAHW names here (2501 to 2504) are separate codes from the IDS_81XXAHW names
        /// (2405 to 2408) despite the similar suffixes.
        /// </summary>
        IVMS_6200_SMD = 2500, 
        DS_81XXAHW_ST = 2501, 
        DS_81XXAHW_SP = 2502, 
        DS_81XXAHWL_ST = 2503, 
        DS_81XXAHWL_SP = 2504, 
        /// <summary>
        /// DS_81XXAHGH_E4 = 2601 is the only named code between 2505 and 4001.
        /// </summary>
        DS_81XXAHGH_E4 = 2601, 

        /// <summary>
        /// <para>DS-6904UD-AIO/E, H VERSION.注册需要。config 协议为 2.0.</para>
        /// [alarmer] 注册到此类型时，不能转码。但预览若存在转码会自动断开
        /// </summary>
        DS_6904UD_AIOE_H_CLASS = 4002, 

        /// <summary>
        /// Codes 4003, 4004 and 4009 have no member. Around them the named values are 4002, 4005 to
        /// 4008, 4010 and 4011.
        /// </summary>
        DS_6402HFH_B21B_CLASS = 4005, 
        DS_6902UD_B21H_CLASS = 4006, 
        DS_6902UD_B21D_CLASS = 4007, 
        DS_6902UD_B21V_CLASS = 4008, 
        DS_6904UD_B20D_CLASS = 4010, 
        DS_6904UD_B20V_CLASS = 4011, 
        /// <summary>
        /// DS_8116THFHL_F4 = 6201 is the largest named value, well below the ushort limit of 65535.
        /// The trailing comma is allowed by C# and adds no member.
        /// </summary>
        DS_8116THFHL_F4 = 6201,
    }
}
