/*
 * Keeps one process-wide list of message files, each loaded for a culture from the program's own
 * directory, and looks up texts by key across them. Files are read when registered and re-read by
 * RefreshStrings, and GetString returns the first match in registration order. The formatting
 * overload fills a found text with arguments, or builds a readable placeholder when the key or its
 * format is unusable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace RetailMobileLib.Localization
{
    public class ResourceFileManager
    {
        protected static List<ResourceFile> resourceFiles = new List<ResourceFile>();

        public static void RegisterResourceFile(string filePath, CultureInfo ci)
        {
            var resourceFile = new ResourceFile(filePath);

            ReadResourceFile(resourceFile, ci);

            // A file with no entries is never kept, so a later RefreshStrings will not reload it
            // even if the new culture has a matching file.
            if (resourceFile.Count > 0)
            {
                resourceFiles.Add(resourceFile);           
            }
        }

        public static void RefreshStrings(CultureInfo cultureInfo)
        {
            foreach (var resFile in resourceFiles)
            {
                ReadResourceFile(resFile, cultureInfo);
            }
        }

        public static string GetString(string key)
        {          
            string sResult = null;

            foreach (var resFile in resourceFiles)
            {
                if (resFile.TryGetValue(key, out    sResult))
                {
                    return sResult;
                }
            }           
            return null;
        }

        protected static void ReadResourceFile(ResourceFile resourceFile, CultureInfo cultureInfo)
        {
            // Clearing first means entries from a previous culture do not linger when a file is
            // re-read.
            resourceFile.Clear();
            var sPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            string defaultPath = Path.Combine(sPath, resourceFile.FilePath);
            string resFile1 = defaultPath + "." + cultureInfo.Name;
            // For FilePath Messages.txt and culture de-AT, this reads Messages.txt, then
            // Messages.txt.de, then Messages.txt.de-AT from the assembly's directory. A missing
            // file is skipped, and the most specific file is read last.
            string resFile2 = defaultPath + "." + cultureInfo.Parent.Name;
            if (File.Exists(defaultPath))
            {
                using (StreamReader sr = new StreamReader(defaultPath, Encoding.UTF8))
                {
                    resourceFile.Read(sr);
                }
            }

            if (File.Exists(resFile2))
            {
                using (StreamReader sr = new StreamReader(resFile2, Encoding.UTF8))
                {
                    resourceFile.Read(sr);
                }
            }
            if (File.Exists(resFile1))
            {
                using (StreamReader sr = new StreamReader(resFile1, Encoding.UTF8))
                {
                    resourceFile.Read(sr);
                }
            }
        }

        public static string GetString(string key, params object[] args)
        {
            string sResult = GetString(key);

            if (sResult == null)
            {
                // With key 0101 and args {5, "x"} this yields: Message format not found for
                // key=0101, args = {5, x}.
                sResult = "Message format not found for key=" + key + ", args = {";

                string sComma = "";
                for (var i = 0; i < args.Length; i++)
                {
                    string arg = null;
                    try
                    {
                        arg = args[i].ToString();
                    }
                    catch (Exception ex)
                    {
                        // A null element lands here because calling ToString on it throws, so one
                        // bad argument cannot stop the text from being built.
                        arg = "args[" + i + "].ToString() threw: " + ex.Message;
                    }
                    sResult += sComma + arg;
                    sComma = ", ";
                }

                sResult += "}";
                return sResult;
            }

            try
            {
                return String.Format(sResult, args);
            }
            catch
            {
                // If the found text is not a valid format for these arguments, the text under key
                // 0004 is formatted with the key and the raw text instead.
                return String.Format(GetString("0004"), key, sResult);
            }
        }
    }
}
