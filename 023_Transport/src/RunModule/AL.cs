/*
 * Declares two sub-units: AL fixes unit type 9, AU takes its type from the caller; both use local
 * number 0.
 */
using DRAREREX.Misc;
using Transport.Parse;

namespace RunModule
{
  internal class AL : SubUnitObject
  {
    internal AL(Msg message) : base(message, 9, 0) { }
  }

  internal class AU : SubUnitObject
  {
    internal AU(Msg message, byte subUnitType) : base(message, subUnitType, 0) { }
  }
}
