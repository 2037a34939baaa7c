/*
 * Extension helpers for UI threading, XML formatting, sequences, dictionaries and strings. The
 * InControl pair runs an action on the control's own thread, through a blocking Invoke when called
 * from another thread. InBackground runs an action on a new thread. MaxBy and MinBy scan a
 * sequence once, and the Get pair looks up a dictionary without throwing on a missing key or a
 * null dictionary.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Windows.Forms;

namespace RetailMobileLib.Util {
    public static class ExtensionMethods {

        #region InControl
        /// <summary>
        /// Invoke blocks the caller until the action has run on the UI thread, so it must not be
        /// called from a thread the UI thread is waiting on.
        /// </summary>
        public static void InControl(this Form f, Action a) {
            if (f.InvokeRequired) {
                f.Invoke(a);
            }
            else {
                a();
            }
        }
        public static void InControl(this Control c, Action a) {
            if (c.InvokeRequired) {
                c.Invoke(a);
            }
            else {
                a();
            }
        }
        /// <summary>
        /// The control is not used; the action runs on a new thread started at once. Threads are
        /// foreground by default, so this one keeps the process alive until it ends.
        /// </summary>
        public static System.Threading.Thread InBackground(this Control c, Action f) {
            System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(f));
            thread.Start();
            return thread;
        }
        #endregion
        #region FormatXml
        public static string ToIndentedString(this XmlDocument doc) {
            // produce a nicely formatted string from an unformatted XML document
            StringWriter sw = new StringWriter(new StringBuilder());
            XmlTextWriter xws = new XmlTextWriter(sw);
            xws.Formatting = Formatting.Indented;
            doc.Save(xws);
            return sw.ToString();
        }
        #endregion
        #region NonLinq
        public static void ForEach<T>(this IEnumerable<T> e, Action<T> a) {
            foreach (T val in e) {
                a(val);
            }
        }
        /// <summary>
        /// Uses the default comparer for the key type.
        /// </summary>
        public static TSource MaxBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> selector) {
            return source.MaxBy(selector, Comparer<TKey>.Default);
        }

        /// <summary>
        /// One pass that keeps the first element with the largest key: a later element replaces it
        /// only when strictly greater, so keys 3, 5, 5 return the first 5. An empty sequence throws
        /// InvalidOperationException.
        /// </summary>
        public static TSource MaxBy<TSource, TKey>(this IEnumerable<TSource> source,
            Func<TSource, TKey> selector, IComparer<TKey> comparer) {
            using (IEnumerator<TSource> sourceIterator = source.GetEnumerator()) {
                if (!sourceIterator.MoveNext()) {
                    throw new InvalidOperationException("Sequence was empty");
                }
                TSource max = sourceIterator.Current;
                TKey maxKey = selector(max);
                while (sourceIterator.MoveNext()) {
                    TSource candidate = sourceIterator.Current;
                    TKey candidateProjected = selector(candidate);
                    if (comparer.Compare(candidateProjected, maxKey) > 0) {
                        max = candidate;
                        maxKey = candidateProjected;
                    }
                }
                return max;
            }
        }
        public static TSource MinBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> selector) {
            return source.MinBy(selector, Comparer<TKey>.Default);
        }

        /// <summary>
        /// Mirror of MaxBy: ties keep the earliest element, so keys 2, 1, 1 return the first 1;
        /// empty input throws.
        /// </summary>
        public static TSource MinBy<TSource, TKey>(this IEnumerable<TSource> source,
            Func<TSource, TKey> selector, IComparer<TKey> comparer) {
            using (IEnumerator<TSource> sourceIterator = source.GetEnumerator()) {
                if (!sourceIterator.MoveNext()) {
                    throw new InvalidOperationException("Sequence was empty");
                }
                TSource min = sourceIterator.Current;
                TKey minKey = selector(min);
                while (sourceIterator.MoveNext()) {
                    TSource candidate = sourceIterator.Current;
                    TKey candidateProjected = selector(candidate);
                    if (comparer.Compare(candidateProjected, minKey) < 0) {
                        min = candidate;
                        minKey = candidateProjected;
                    }
                }
                return min;
            }
        }
        /// <summary>
        /// A null dictionary and a missing key both give default(Tval), such as 0 for int, so they
        /// look the same as a stored default; a null key still throws from TryGetValue.
        /// </summary>
        public static Tval Get<Tkey, Tval>(this Dictionary<Tkey, Tval> o, Tkey k) {
            if (o == null) return default(Tval);

            Tval ret;
            o.TryGetValue(k, out ret);
            return ret;
        }
        /// <summary>
        /// Same as Get but returns d for a null dictionary or a missing key; a stored value equal
        /// to d looks the same.
        /// </summary>
        public static Tval Get<Tkey, Tval>(this Dictionary<Tkey, Tval> o, Tkey k, Tval d) {
            if (o == null) return d;

            Tval ret;
            return o.TryGetValue(k, out ret) ? ret : d;
        }
        #endregion

        /// <summary>
        /// Parses the string as XML and rewrites it indented; malformed input throws XmlException
        /// from Load.
        /// </summary>
        public static string FormatXml(this string inputXml) {
            XmlDocument document = new XmlDocument();
            document.Load(new StringReader(inputXml));

            StringBuilder builder = new StringBuilder();
            using (StringWriter sw = new StringWriter(builder)) {
                using (XmlTextWriter writer = new XmlTextWriter(sw)) {
                    writer.Formatting = Formatting.Indented;
                    document.Save(writer);
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Null or empty strings come back unchanged; otherwise at most maxLength characters
        /// remain, so "abcdef" with 4 gives "abcd". A negative maxLength makes Substring throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static string Truncate(this string value, int maxLength) {
            if (string.IsNullOrEmpty(value)) return value;

            return value.Length <= maxLength ? value : value.Substring(0, maxLength);
        }
    }
}
