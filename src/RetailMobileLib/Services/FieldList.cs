/*
 * Serializable holder pairing a string Id with a list of strings in Fields; the constructor starts
 * the list empty, so Fields is non-null unless reassigned.
 */
using System;
using System.Collections.Generic;

namespace RetailMobileLib.Services {
    [Serializable()]
    public class FieldList {

        private String id;

        private List<String> fields;
        
        public FieldList() {
            Fields = new List<string>();
        }

        public String Id {
            get { return id; }
            set { id = value; }
        }

        public List<String> Fields {
            get { return fields; }
            set { fields = value; }
        }
        
    }
}
