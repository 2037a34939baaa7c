/*
 * Parses "key=text" lines from a reader into this dictionary and writes them back sorted. Read
 * holds one pending key and a builder for its text, and stores the pair when a comment, a new key
 * or the end of input closes it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace RetailMobileLib.Localization
{
    public class ResourceFile : Dictionary<string, string>
    {
        private static readonly char[] Separator = new char[]{ '=' };

        protected string filePath;

        public ResourceFile(string filePath)
        {
            this.filePath = filePath;
        }

        public string FilePath
        {
            get
            {
                return this.filePath;
            }
            set
            {
                this.filePath = value;
            }
        }

        public void Read(StreamReader reader)
        {
            string key = null;
            StringBuilder value = new StringBuilder();

            string line;
            while ((line = reader.ReadLine()) != null)
            {
                var fields = line.Split(Separator, 2);
                string current = fields[0].Trim();
                // A comment closes the pending text, so later lines without a key are dropped
                // until a new key appears.
                if (current.StartsWith("#"))
                {
                    if (key != null)
                    {
                        Remove(key);
                        Add(key, value.ToString().Trim());
                    }
                    key = null;
                    value.Length = 0;
                    continue;
                }
                // A blank line inside a text keeps its line break. The final Trim drops any
                // trailing breaks.
                if (current.Length == 0 && key != null)
                {
                    value.Append("\r\n");
                    continue;
                }

                // A line without "=" continues the pending text on a new line. For example,
                // "greet=Hello" followed by "World" gives "Hello\r\nWorld".
                if (fields.Length == 1)
                {
                    value.Append("\r\n");
                    value.Append(current.Trim());
                }
                else
                {
                    // Calling Remove before Add lets a later duplicate key replace the earlier one
                    // instead of throwing.
                    if (key != null)
                    {
                        Remove(key);
                        Add(key, value.ToString().Trim());
                    }
                    key = current;
                    value.Length = 0;
                    value.Append(fields[1].Trim());
                }
            }

            // Stores the last text, which no later key or comment closed.
            if (key != null)
            {
                Remove(key);
                Add(key, value.ToString().Trim());
            }
        }

        public void Write(StreamWriter writer)
        {
            // Embedded line breaks are written out as continuation lines, which Read joins again.
            string[] keyArray = new string[Keys.Count];
            Keys.CopyTo(keyArray, 0);
            Array.Sort<string>(keyArray);

            foreach (string key in keyArray)
            {
                writer.WriteLine(key + "=" + this[key]);
            }
        }
    }
}
