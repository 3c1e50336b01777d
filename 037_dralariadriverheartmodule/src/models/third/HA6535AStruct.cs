/*
 * Declares the structs exchanged with the native library: one returned with a module name, and one
 * passed by reference to add an access card.
 */
using System.Runtime.InteropServices;

namespace dralaria.driver.heart.module.models.third
{
    public struct StructModuleType
    {
        /// <summary>
        /// Marshalled as an inline buffer of 20 characters rather than as a pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string ModuleName;
    }

    /// <summary>
    /// Packed with no padding. The string fields are marshalled as ANSI string pointers in their
    /// declared order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct structAccessCard
    {
        public string HolidayStatus; //공휴일 비밀번호운영 상태
        public string AccessGroup; //기관 코드
        public string AccessCardNo; //RF카드 고유번호
        public string AccessStartDate; //출입시작일
        public string AccessExpireDate; //출입만료일
        public string AccessTimeZone;   //출입시간
        public string AccessPassWord; //비밀번호
    }
}
