/*
 * A controller-type tree node that adds a cookie constant and otherwise leaves construction and
 * initialisation to its base class.
 */
using System;
using DRAREREX.Misc;
using Int32 = System.Int32;

namespace RunModule
{
  internal class Box : RubiconTreeBase
  {
    public override dralaria.primitives.consts.UnitType Type => dralaria.primitives.consts.UnitType.Controller;

    internal const byte BOX_COOCKIE = 0x40;

    internal Box(Msg message) : base(message) { }

    protected override void onInit(Msg message)
    {
      base.onInit(message);
    }
  }
}
