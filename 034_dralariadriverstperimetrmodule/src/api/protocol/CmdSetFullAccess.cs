/*
 * Builds the 13-byte full-access command: a state byte at offset 6, then the password's last four
 * decimal digits, one per byte, at 7 to 10.
 */
using System;
using dralaria.driver.st_perimetr.module.api.enums;

namespace dralaria.driver.st_perimetr.module.api.protocol
{
    class CmdSetFullAccess : Request<AnsSetFullAccess>
    {
        private bool _state;
        private int _password;
        public CmdSetFullAccess(byte addressDevice,bool state,string password)
        {
            AddressDevice = addressDevice;
            Command = Convert.ToUInt16(PackageRequests.CMD_SET_FULL_ACCESS);
            Length = 13;
            _state = state;
            // A password that does not parse as an integer leaves _password at 0, so four zero
            // digits are sent.
            int.TryParse(password,out _password);
        }
        protected override void setData(byte[] array)
        {
            array[6] = Convert.ToByte(_state);
            // Digits go thousands first, and only the last four are kept: 12345 gives 2, 3, 4, 5.
            array[7] = Convert.ToByte((_password % 10000) / 1000);
            array[8] = Convert.ToByte((_password % 1000) / 100);
            array[9] = Convert.ToByte((_password % 100) / 10);
            array[10] = Convert.ToByte(_password % 10);
        }
    }
}
