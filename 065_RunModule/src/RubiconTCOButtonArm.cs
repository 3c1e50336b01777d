/*
 * Handles the BUTTON_ARM use case. Its use-case data comes from USE_CASE_0 alone, with extra bits
 * forced, followed by three zero bytes.
 */
namespace RunModule;

using DRAREREX.Misc;

using dralaria.brivirio.module.services;
using System.Collections.Generic;


internal class RubiconTCOButtonArm : RubiconTCOBase
{
    #region ReactiveUnitBase implementation
    public override dralaria.primitives.consts.UnitType Type
        => dralaria.primitives.consts.UnitType.IO;

    protected override Protocol.TCUsecases Usecase
        => Protocol.TCUsecases.BUTTON_ARM;
    #endregion

    #region Public constructors
    internal RubiconTCOButtonArm(Msg message)
        : base(message)
    {
    }
    #endregion

    #region Protected methods
    protected override List<byte> getUscasesData()
    {
        // Only the low byte of USE_CASE_0 is used. With bit 0x04 set, bits 0x03 are added: 0x04
        // and 0x05 both become 0x07, while 0x02 stays 0x02.
        byte use0 = (byte)(DrarerexParams.GetParamAsInt32(RubiconParams.USE_CASE_0) & 0xFF);

        // Если выставлен режим охраны по кнопке "ARM" - устанавливаем
        // также флаг удержания кнопки в сутки
        if ((use0 & 0x04) != 0)
            use0 |= 0x03;

        return
            [
                use0,
                0,
                0,
                0,
            ];
    }
    #endregion
}
