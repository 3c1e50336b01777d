namespace dralaria.driver.forteza.module.enums;

/// <summary>
/// Bits of the control-mode parameter (CMD_SRV_CTRL_MODE, third data byte).
/// </summary>
[Flags]
public enum CtrlMask : byte
{
    AdjustModeThreshold = 0x20,
    Antivandalism = 0x40
}
