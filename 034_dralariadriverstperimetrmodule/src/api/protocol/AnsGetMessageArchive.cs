/*
 * Decodes one record from the device's message archive. Response.Parse validates the frame first.
 * Byte 6 then says whether a record is present, and only then does the parser require at least 34
 * bytes and read fields at fixed offsets. An absent record still returns true, with every field
 * left at its default.
 */
using System;
using dralaria.driver.st_perimetr.module.api.enums;

namespace dralaria.driver.st_perimetr.module.api.protocol;

class AnsGetMessageArchive : Response
{
    private bool _enable;
    private bool _enablePicture;
    public ushort _numberOfMessage;

    public DateTime DateTime { get; private set; }
    public MessagePUICode Message { get; private set; }
    public MessageTypePUI MessageType { get; private set; }
    public ushort NumberOfAlarmLoop { get; private set; }
    public Int16 NumberChannel { get; private set; }
	private byte _numberDevicePath;
    private ushort _id;
	
	private NumberIdPUI[] _numberId;
    private byte _numberOfPUI;
	private byte _numberVU;
    /// <summary>
    /// Flang is 2 for a positive channel number and 1 otherwise, including zero and negative
    /// channels.
    /// </summary>
    public int Flang => NumberChannel > 0 ? 2 : 1;

	internal override bool Parse(byte[] message)
    {
        if (base.Parse(message))
        {
            _enable = Convert.ToBoolean(message[6]);			
            if (_enable)
            {
                if (message.Length < 34)
                    return false;
                _enablePicture = Convert.ToBoolean(message[7]);				
                _numberOfMessage = GetUshort(message, 8);
                // Bytes 10 to 15 hold day, month, year past 2000, hour, minute and second; values
                // out of range make the DateTime constructor throw.
                DateTime = new DateTime(message[12] + 2000, message[11], message[10], message[13], message[14], message[15]);
				Message = (MessagePUICode)GetUshort(message,16);
				MessageType = (MessageTypePUI)message[18];
				NumberOfAlarmLoop = GetUshort(message, 19);
                // The channel byte is read as signed, so 0xFF becomes -1 and falls on the 1 side
                // of Flang.
                NumberChannel = (sbyte)message[21];
				_numberDevicePath=message[22];
                // Three device and id pairs follow, each three bytes wide: device bytes at 25, 28
                // and 31, id words at 26, 29 and 32, so the last pair ends at byte 33 and needs
                // the 34-byte minimum.
                _numberId = new NumberIdPUI[3];
				_id = GetUshort(message, 23);
                for (int i = 0; i < 3; i++)
                {
                    _numberId[i].numberOfDevice = message[25 + i * 3];
                    _numberId[i].id = GetUshort(message, 26 + i * 3);
                }
                // These bytes are counted back from the end of the buffer rather than from fixed
                // offsets, so their position follows the buffer length.
                _numberOfPUI = message[message.Length - 3 - 1];
                if (Message == MessagePUICode.ENABLE_BU || Message == MessagePUICode.DISABLE_BU)
                {
                    _numberVU = message[message.Length - 2 - 1];
                }
                // When both loop and channel are zero, the first device number is used as the loop
                // number.
                if (NumberOfAlarmLoop == 0 && NumberChannel == 0) NumberOfAlarmLoop = _numberId[0].numberOfDevice;
            }

            return true;
        }

        return false;
    }
}
