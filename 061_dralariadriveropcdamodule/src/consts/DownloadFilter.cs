namespace dralaria.driver.opc.da.module.consts;

using System;

/// <summary>
/// Bit flags that pick data types and can be combined, for example Int | Double = 0b0110 (6).
/// </summary>
[Flags]
public enum DownloadFilter : byte
{
	None   = 0b0000_0000,
	UInt   = 0b0000_0001,
	Int    = 0b0000_0010,
	Double = 0b0000_0100,
	String = 0b0000_1000,
	Bool   = 0b0001_0000
}
