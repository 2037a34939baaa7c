/*
 * A view definition the server describes: its type (Default, Custom or Table), id and label.
 */
using System;

namespace RetailMobileLib.Services
{
    [Serializable()]
    public class DynamicView
    {
        public string Type;
        public string Id;
        public string Label;

        public DynamicView() { }

        public DynamicView(string type, string id, string label)
        {
            Type = type;
            Id = id;
            Label = label;
        }
    }

    /// <summary>
    /// A titled group of cells of a table view.
    /// </summary>
    [Serializable()]
    public class DynamicTableViewSection
    {
    }
}
