/*
 * Model codes for supported devices, stored in one byte; the listed models take values 58 and 64
 * through 96.
 */
namespace dralaria.driver.perco.module.consts {
   internal enum PercoDevices : byte {
      /// <summary>
      /// 255 is the top byte value and no listed model uses it, so it can serve as the default when
      /// a code matches nothing.
      /// </summary>
      Unknown = 255,
      Service = 58,
      CL052 = 64,
      LIKON2 = 65,
      WorkTime2 = 66,
      CTL42T = 67,
      CTL42TL = 68,
      CTL42TLL = 69,
      CTL42T2L = 70,
      CTL42ST = 71,
      CTL42B = 72,
      CTL42BL = 73,
      CTL42BLL = 74,
      CTL42B2L = 75,
      CTL42L = 76,
      CTL42L1a = 77,
      CTL42L0a = 78,
      CTL42LL = 79,
      CTL42LL2a = 80,
      CTL42LL0a = 81,
      CTL42LLL1a = 82,
      CTL42LLL0a = 83,
      CTL42LLLL0a = 84,
      CTL422L2a = 85,
      CTL422L1a = 86,
      CTL422L0a = 87,
      CTL422LL1a = 88,
      CTL422LL0a = 89,
      CTL422LLL0a = 90,
      CTL422L2L1a = 91,
      CTL422L2L0a = 92,
      KT02CT032TS = 93,
      KT01CT032TS = 94,
      KT0CT032TS = 95,
      KT0CT032TSex = 96,
   }
}
