/*
 * StringWriter whose Encoding property returns the encoding given at construction instead of the
 * base's UTF-16; the text is still kept as a .NET string.
 */
using System;
using System.Text;

namespace System.IO
{
    public class StringWriterWithEncoding : StringWriter
    {
        protected readonly Encoding _encoding;

        public StringWriterWithEncoding(Encoding encoding) => _encoding = encoding;
        public StringWriterWithEncoding(IFormatProvider formatProvider, Encoding encoding) : base(formatProvider) => _encoding = encoding;
        public StringWriterWithEncoding(StringBuilder sb, Encoding encoding) : base(sb) => _encoding = encoding;
        public StringWriterWithEncoding(StringBuilder sb, IFormatProvider formatProvider, Encoding encoding) : base(sb, formatProvider) => _encoding = encoding;

        public override Encoding Encoding => _encoding;
    }
}
