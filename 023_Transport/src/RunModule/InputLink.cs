/*
 * Wraps a linked digital-input unit. It fixes the base unit type to DigitalInput and exposes two
 * flags that test whether given codes are in its current state list.
 */
using System;
using System.Linq;
using Microsoft.Extensions.Logging;
using RunModule;
using Transport;

namespace RunModule
{
	internal class InputLink : LinkedBase
	{
		internal bool IsFault => _currentStates.Contains("STATE002");
		internal bool IsOn => _currentStates.Contains("STATE012");

		internal InputLink(DRAREREX.Misc.Msg message, byte subUnitType): base(message, subUnitType, (byte)RunModule.UnitType.DigitalInput) { }
	}
}
