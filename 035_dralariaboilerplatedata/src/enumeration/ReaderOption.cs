/*
 * Bit flags combined into one int. For example, Read | Face is 1 + 4 = 5, and a single bit is
 * tested by masking.
 */
namespace dralaria.boilerplate.data.enumeration;

using System;

[Flags]
public enum ReaderOption
{
	NoOption = 0,

	Read = 1 << 0,
	Write = 1 << 1,

	Face = 1 << 2,
	Finger = 1 << 3,
	Palm = 1 << 4,
	Photo = 1 << 5,
}
