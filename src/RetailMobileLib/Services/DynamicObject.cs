/*
 * Lets a serializable object be read and written by string name. A name is first matched against
 * the object's own public properties through reflection, and then against a dictionary of extra
 * values. Any text up to and including the first '/' is dropped before the lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RetailMobileLib.Services
{
    [Serializable()]
    public class DynamicObject
    {
         /// <summary>
         /// Stays null until the indexer first stores a non-null value that no real property takes.
         /// </summary>
         private Dictionary<string, object> dynamicProperties;

        public Dictionary<string, object> DynamicProperties
        {
            get { return dynamicProperties; }
            set { dynamicProperties = value; }
        }


        public DynamicObject()
        {

        }


        /// <summary>
        /// Kept out of Newtonsoft.Json output, so only real properties and DynamicProperties are
        /// serialized.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public object this[string index]
        {
            get
            {
                object value = null;

                string name = index;

                // Example: "Order/Total" becomes "Total"; a name with no '/' stays as it is.
                int pos = name.IndexOf('/');
                if (pos >= 0)
                {
                    name = name.Substring(pos + 1, name.Length - (pos + 1));
                }

                // The match is exact and case-sensitive, and GetType includes properties declared
                // on subclasses.
                System.Reflection.PropertyInfo pi = GetType().GetProperties().FirstOrDefault(p => p.Name.Equals(name));
                if (pi != null)
                {
                    return pi.GetValue(this, null);
                }

                // Names that match no property and have no stored entry read as null.
                if (dynamicProperties != null && dynamicProperties.TryGetValue(name, out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                string name = index;

                int pos = name.IndexOf('/');
                if (pos >= 0)
                {
                    name = name.Substring(pos + 1, name.Length - (pos + 1));
                }

                System.Reflection.PropertyInfo pi = GetType().GetProperties().FirstOrDefault(p => p.Name.Equals(name));
                if (pi != null)
                {
                    pi.SetValue(this, value, null);
                }
                else
                {
                    // The dictionary is created only for a non-null value; setting null before any
                    // entry exists does nothing.
                    if (dynamicProperties == null)
                    {
                        if (value != null)
                        {
                            dynamicProperties = new Dictionary<string, object>();
                            dynamicProperties.Add(name, value);
                        }
                    }
                    else
                    {
                        // Storing null removes the entry, so a later read returns null either way.
                        if (value != null)
                            dynamicProperties[name] = value;
                        else
                            dynamicProperties.Remove(name);
                    }
                }
            }
        }
    }

}
