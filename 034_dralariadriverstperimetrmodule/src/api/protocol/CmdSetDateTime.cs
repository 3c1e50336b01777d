/*
 * Builds the 14-byte set-clock command, writing year, month, day, hour, minute and second as
 * single bytes at offsets 6 to 11, ahead of the CRC.
 */
using System;
using dralaria.driver.st_perimetr.module.api.enums;

namespace dralaria.driver.st_perimetr.module.api.protocol
{
    class CmdSetDateTime : Request<AnsSetDateTime>
    {
        private readonly DateTime _time;
        public CmdSetDateTime(byte addressDevice, DateTime time)
        {
            AddressDevice = addressDevice;
            Command = Convert.ToUInt16(PackageRequests.CMD_SET_DATETIME);
            Length = 14;
            _time = time;
        }
        protected override void setData(byte[] array)
        {
            // The year is sent as an offset from 2000 that must be 0 to 255, or Convert.ToByte
            // throws an OverflowException.
            array[6] = Convert.ToByte(_time.Year - 2000);
            array[7] = Convert.ToByte(_time.Month);
            array[8] = Convert.ToByte(_time.Day);
            array[9] = Convert.ToByte(_time.Hour);
            array[10] = Convert.ToByte(_time.Minute);
            array[11] = Convert.ToByte(_time.Second);
        }
    }
}
