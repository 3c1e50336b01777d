using System.Collections.Generic;
using System.Text;

namespace Brivimex.Protocol.Dtr
{
    /// <summary>
    /// The card holder's record as a reader writes it to a card: the gender byte, then the last
    /// name, the first name and the data, each as a length byte and its bytes in the given encoding.
    /// </summary>
    public class Holder
    {
        public enum GenderType : byte
        {
            None = 0,
            Male = 1,
            Female = 2,
        }

        public string LastName { get; set; }

        public string FirstName { get; set; }

        public GenderType Gender { get; set; }

        public string Data { get; set; }

        public byte[] ToArray(Encoding encoding)
        {
            var result = new List<byte> { (byte)Gender };
            foreach (var text in new[] { LastName, FirstName, Data })
            {
                var bytes = text is null ? [] : encoding.GetBytes(text);
                result.Add((byte)bytes.Length);
                result.AddRange(bytes);
            }
            return result.ToArray();
        }
    }
}
