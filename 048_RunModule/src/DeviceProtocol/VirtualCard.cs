/*
 * Holds a card's raw bytes and its format, and decodes them into a facility code and a card number
 * whose byte widths depend on the format. Equality through the comparer interface compares the
 * bytes only.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RunModule.DeviceProtocol
{
    class VirtualCard : IEqualityComparer<VirtualCard>
    {
        private IEnumerable<byte> _data;

        private CardType _cardType; 

        internal VirtualCard(IEnumerable<byte> data, CardType cardType)
        {
            _data = data;
            _cardType = cardType;
        }

        public bool Equals(VirtualCard x, VirtualCard y)
        {
            return x._data.SequenceEqual(y._data);
        }

        public int GetHashCode(VirtualCard obj)
        {
            return ((int)_cardType +  _data.Aggregate(157, (x,y) => x + y));
        }

        internal IEnumerable<byte> GetBuffer(bool useParity)
        {
            return _data;
        }

        internal Tuple<int, int> GetCard()
        {
            int nFacilityByteLength = 0;
            int nCardNoByteLength = 0;

            // w24 uses 1 facility byte and 2 number bytes, and w32 uses 2 and 2; any other type
            // leaves both widths at 0, so GetCard returns (0, 0).
            switch (_cardType)
            {
                case CardType.w24:
                    nFacilityByteLength = 1;
                    nCardNoByteLength = 2;
                    break;
                case CardType.w32:
                    nFacilityByteLength = 2;
                    nCardNoByteLength = 2;
                    break;
            }

            int facilityCode = constructDigit(0, nFacilityByteLength);
            int cardNo = constructDigit(nFacilityByteLength, nCardNoByteLength);

            return Tuple.Create(facilityCode, cardNo);
        }

        /// <summary>
        /// Reads length bytes from startIndex as a big-endian number. For bytes 01 02 03 with w24,
        /// the facility code is 1 and the card number is 0x0203 = 515.
        /// </summary>
        private int constructDigit(int startIndex, int length)
        {
            int nDigit = 0;
            for (int i = 0; i < length; i++)
            {
                nDigit <<= 8;
                nDigit |= _data.Skip(i + startIndex).First();
            }
            return nDigit;
        }
    }
}
