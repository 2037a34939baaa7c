/*
 * Pairs a component name with the list of items that can fill it, for serializable bundle data.
 * Two constructors start with a new empty list, while the third keeps the list object the caller
 * hands in.
 */
using System.Collections.Generic;
using RetailMobileLib.Services;
using System;

namespace RetailMobileLib.DalvoVel
{
    /// <summary>
    /// This class defines a singlepackage component
    /// </summary>   
    [Serializable]
    public class RproPackageComponent : DynamicObject
    {
        private string _name;
        /// <summary>
        /// Non-null after the first two constructors, but the third constructor or the setter can
        /// store null.
        /// </summary>
        private List<RproItem> _items;

        /// <summary>
        /// This property sets or gets the name of this component
        /// </summary>
        public string Name 
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// This property sets or gets the items associated with this component
        /// </summary>
        public List<RproItem> Items 
        {
            get { return _items; }
            // Stores the given reference itself, with no copy or null check.
            set { _items = value; }
        }

        /// <summary>
        /// Default RproPackageComponent constructor
        /// </summary>
        public RproPackageComponent()
        {
            // Name is left null here.
            Items = new List<RproItem>();
        }

        /// <summary>
        /// RproPackageComponent constructor that initializes only the component name
        /// </summary>
        public RproPackageComponent(string name)
        {
            Name = name;
            // Items will be empty at this point
            Items = new List<RproItem>();
        }

        /// <summary>
        /// RproPackageComponent constructor that initializes the component with a given set of items
        /// </summary>
        public RproPackageComponent(string name, List<RproItem> items)
        {
            Name = name;
            // The caller's own list is kept, so the caller's later changes show here.
            Items = items;
        }      
    }
}
