/*
 * A StringWriter whose reported Encoding can be chosen by the caller. Constructors that take an
 * Encoding store it, while the others leave it null, and the Encoding override then falls back to
 * StringWriter's own answer.
 */
using System;
using System.IO;
using System.Text;

namespace RetailMobileLib.Util
{
    public class StringWriterWithEncoding : StringWriter
    {
        // Fields
        private Encoding _encoding;
        // Methods
        #region Constructor
        public StringWriterWithEncoding()
            : base()
        { }

        public StringWriterWithEncoding(IFormatProvider formatProvider)
            : base(formatProvider)
        { }

        public StringWriterWithEncoding(StringBuilder sb)
            : base(sb)
        { }

        public StringWriterWithEncoding(StringBuilder sb, IFormatProvider formatProvider)
            : base(sb, formatProvider)
        { }

        public StringWriterWithEncoding(Encoding encoding)
            : base()
        {
            this._encoding = encoding;
        }

        public StringWriterWithEncoding(IFormatProvider formatProvider, Encoding encoding)
            : base(formatProvider)
        {
            this._encoding = encoding;
        }

        public StringWriterWithEncoding(StringBuilder sb, Encoding encoding)
            : base(sb)
        {
            this._encoding = encoding;
        }

        public StringWriterWithEncoding(StringBuilder sb, IFormatProvider formatProvider,
            Encoding encoding)
            : base(sb, formatProvider)
        {
            this._encoding = encoding;
        }
        #endregion

        public override Encoding Encoding
        {
            // StringWriter itself reports UTF-16, and writers such as XmlWriter read this property
            // to fill in the declared encoding, so passing UTF-8 makes the output declare utf-8.
            // Only the reported value changes; the text is still held in a .NET string.
            get { return this._encoding ?? base.Encoding; }
        }
    }
}
