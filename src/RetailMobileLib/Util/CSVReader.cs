/*
 * Reads delimited text one record at a time. Fields are split on Separator (a comma unless set); a
 * field in double quotes may hold the separator, line breaks and doubled quotes standing for one
 * quote. An empty line is a record without fields. GetLine reads the next line as it is.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace RetailMobileLib.Util
{
    public class CSVReader : IDisposable
    {
        private TextReader reader;
        private char separator = ',';

        public CSVReader(string fileName)
            : this(new StreamReader(fileName, Encoding.UTF8, true))
        {
        }

        public CSVReader(Stream stream, Encoding encoding)
            : this(new StreamReader(stream, encoding))
        {
        }

        public CSVReader(TextReader reader)
        {
            this.reader = reader;
        }

        public char Separator
        {
            get { return separator; }
            set { separator = value; }
        }

        /// <summary>
        /// The next line as it is, or null at the end of the input.
        /// </summary>
        public string GetLine()
        {
            return reader.ReadLine();
        }

        /// <summary>
        /// The fields of the next record, or null at the end of the input.
        /// </summary>
        public string[] GetCSVLine()
        {
            string line = reader.ReadLine();
            if (line == null)
                return null;
            if (line.Length == 0)
                return new string[0];

            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            int i = 0;
            while (true)
            {
                if (i == line.Length)
                {
                    if (!quoted)
                        break;
                    // A quoted field goes on in the next line.
                    line = reader.ReadLine();
                    if (line == null)
                        throw new CSVReaderException("End of input inside a quoted field: " + field);
                    field.Append('\n');
                    i = 0;
                    continue;
                }
                char c = line[i++];
                if (quoted)
                {
                    if (c != '"')
                        field.Append(c);
                    else if (i < line.Length && line[i] == '"')
                    {
                        field.Append('"');
                        i++;
                    }
                    else
                        quoted = false;
                }
                else if (c == '"')
                    quoted = true;
                else if (c == separator)
                {
                    fields.Add(field.ToString());
                    field.Length = 0;
                }
                else
                    field.Append(c);
            }
            fields.Add(field.ToString());
            return fields.ToArray();
        }

        public void Dispose()
        {
            if (reader != null)
            {
                reader.Dispose();
                reader = null;
            }
        }
    }
}
