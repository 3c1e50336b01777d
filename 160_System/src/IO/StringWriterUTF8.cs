/*
 * StringWriter variants whose reported Encoding is UTF-8; encoderShouldEmitUTF8Identifier decides
 * whether that encoding carries a byte order mark preamble.
 */
using System;
using System.Text;

namespace System.IO
{
    public class StringWriterUTF8 : StringWriterWithEncoding
    {
        /// <summary>
        /// Defaults to true, so the reported encoding includes the preamble unless the caller turns
        /// it off.
        /// </summary>
        public StringWriterUTF8(bool encoderShouldEmitUTF8Identifier = true) : base(new UTF8Encoding(encoderShouldEmitUTF8Identifier)) { }
        public StringWriterUTF8(IFormatProvider formatProvider, bool encoderShouldEmitUTF8Identifier = true) : base(formatProvider, new UTF8Encoding(encoderShouldEmitUTF8Identifier)) { }
        public StringWriterUTF8(StringBuilder stringBuilder, bool encoderShouldEmitUTF8Identifier = true) : base(stringBuilder, new UTF8Encoding(encoderShouldEmitUTF8Identifier)) { }
        public StringWriterUTF8(StringBuilder stringBuilder, IFormatProvider formatProvider, bool encoderShouldEmitUTF8Identifier = true) : base(stringBuilder, formatProvider, new UTF8Encoding(encoderShouldEmitUTF8Identifier)) { }
    }
}
