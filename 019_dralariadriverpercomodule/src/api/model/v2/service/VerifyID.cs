/*
 * Handles a verification request: Parse decodes the device's payload, and Serialize builds the
 * 11-byte answer, whose third byte reports ReqAllowed. GetMsgParams exposes the request ID, the
 * violation flags and the reader address as a string map, with each flag as "1" or "0".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using dralaria.driver.perco.module.interfaces;

namespace dralaria.driver.perco.module.api.model.v2.service
{
    public class VerifyID : IPercoData<IEnumerable<byte>>
    {
        internal const ushort CMND = 0x0207;
        internal const string REQUEST_ID = "request_id";
        internal const string PLACE_VIOLATION = "place_violation";
        internal const string TIME_VIOLATION = "time_violation";
        internal const string LOSS_VERIFICATION = "loss_verification";

        public ushort RealSize => 0x0B;

        public ushort Command => CMND;
        internal byte RequestID { get; private set; }
        internal byte ReaderAddress { get; private set; }
        internal string Card { get; private set; }
        internal string Fac { get; private set; }
        internal ulong UniCard { get; private set; }
        internal string UserId { get; private set; }
        internal string Name { get; private set; }
        internal string Surname { get; private set; }
        internal string Patronymic { get; private set; }
        internal bool TimeViolation { get; private set; }
        internal bool PlaceViolation { get; private set; }
        internal bool LossVerification { get; private set; }
        internal bool ReqAllowed { get; set; }


        private VerifyID() { }
        internal static VerifyID Parse(RawData rawData, TypeCard typeCard, byte formatView, byte typeSearch)
        {
            var res = new VerifyID();
            var data = rawData.Serialize();
            res.ReaderAddress = data.FirstOrDefault();
            // Byte 1 is the request ID and byte 2 holds the flags: bit 0 time, bit 1 place, bit 2
            // loss of verification. For example, 0x05 sets the time and loss flags.
            res.RequestID = data.ToIntX<byte>(1, 1);
            var state = data.ToIntX<byte>(2, 1);
            res.TimeViolation = (state & 0x01) != 0;
            res.PlaceViolation = (state & 0x02) != 0;
            res.LossVerification = (state & 0x04) != 0;
            // The reply stays a refusal until a caller sets ReqAllowed.
            res.ReqAllowed = false;
            res.UniCard = data.ToIntX<ulong>(3, 8);
            (res.Fac, res.Card) = EmployeeExt.ConvertCard(res.UniCard, typeCard, formatView);
            return res;
        }

        internal Dictionary<string, string> GetMsgParams()
        {
            return new Dictionary<string, string>
            {
                { REQUEST_ID, RequestID.ToString() },
                { PLACE_VIOLATION, PlaceViolation ? "1" : "0" },
                { TIME_VIOLATION, TimeViolation ? "1" : "0" },
                { LOSS_VERIFICATION, LossVerification ? "1" : "0" },
                { "address", ReaderAddress.ToString() }
            };
        }

        /// <summary>
        /// Ignores its argument and returns the same map as the parameterless overload.
        /// </summary>
        internal Dictionary<string, string> GetMsgParams(object s)
        {
            return new Dictionary<string, string>
            {
                { REQUEST_ID, RequestID.ToString() },
                { PLACE_VIOLATION, PlaceViolation ? "1" : "0" },
                { TIME_VIOLATION, TimeViolation ? "1" : "0" },
                { LOSS_VERIFICATION, LossVerification ? "1" : "0" },
                { "address", ReaderAddress.ToString() }
            };
        }

        public IEnumerable<byte> Serialize()
        {
            // Reader address, request ID and the allow byte come first, then the 8-byte card: 3 +
            // 8 = 11, matching RealSize 0x0B.
            var res = new List<byte> { ReaderAddress, RequestID, (byte)(ReqAllowed ? 1 : 0) };
            res.AddRange(BitConverter.GetBytes(UniCard));
            return res;
        }
    }
}
