/*
 * Orders ListViewItems by the text of a single subitem column. The text is compared without regard
 * to case, and the result is reversed for descending order. Set SortColumn and Order before a sort
 * is run, because Compare reads both on every call.
 */
using System.Collections;
using System.Windows.Forms;
 
namespace RetailMobileLib.Util
{
    /// <summary>
    /// http://support.microsoft.com/kb/319399
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        /// <summary>
        /// This index is used on every item's SubItems, so each item must have at least
        /// ColumnToSort + 1 subitems or the indexer throws.
        /// </summary>
        private int ColumnToSort;
        /// <summary>
        /// This uses the nested SortOrder enum below, not the Windows Forms type of the same name.
        /// </summary>
        private SortOrder OrderOfSort;
        /// <summary>
        /// CaseInsensitiveComparer compares strings using the current culture.
        /// </summary>
        private CaseInsensitiveComparer ObjectComparer;

        // The SortOrder enumeration provides the values
        // that govern sorting. They indicate whether the
        // column is not sorted, sorted in an ascending
        // order, or sorted in a descending order.
        public enum SortOrder
        {
            None = 0,
            Ascending = 1,
            Descending = 2,
        };

        // The constructor. Initially, no column is selected for sorting and the
        // sort order is ascending.
        public ListViewColumnSorter()
        {
            ColumnToSort = 0;
            OrderOfSort = SortOrder.Ascending;
            ObjectComparer = new CaseInsensitiveComparer();
        }

        // This method is inherited from the IComparer interface. It compares the two objects
        // that are passed by using a case-insensitive comparison.
        //
        // The compare method is passed two platform-generated objects that in this case
        // are the two ListViewItem objects to compare to each other.
        public int Compare(object x, object y)
        {
            int compareResult;
            ListViewItem listviewX, listviewY;

            // Cast the objects to be compared to ListViewItem objects.
            listviewX = (ListViewItem)x;
            // An argument that is not a ListViewItem makes this cast throw an
            // InvalidCastException.
            listviewY = (ListViewItem)y;

            // Compare the two items.
            x = listviewX.SubItems[ColumnToSort].Text;
            y = listviewY.SubItems[ColumnToSort].Text;
            // For example, "apple" and "Banana" compare as negative, so "apple" sorts first in
            // ascending order, while "Apple" and "apple" compare as 0.
            compareResult = ObjectComparer.Compare(x, y);

            // Only two cases -calculate the correct return value based on the
            // SortOrder. (The ListView handling ties appropriately.)
            if (OrderOfSort == SortOrder.Ascending)
            {
                return compareResult;
            }
            else if (OrderOfSort == SortOrder.Descending)
            {
                // Negating the result flips the order: in descending order, "Banana" now comes
                // before "apple".
                return -compareResult;
            }
            else
            {
                // Return '0' to indicate they are equal -this should never be reached.
                return 0;
            }
        }

        // Gets or sets the column that the values will be sorted on.
        public int SortColumn
        {
            set
            {
                ColumnToSort = value;
            }
            get
            {
                return ColumnToSort;
            }
        }

        // Gets or sets the sort order that the items will be ordered on.
        public SortOrder Order
        {
            set
            {
                OrderOfSort = value;
            }
            get
            {
                return OrderOfSort;
            }
        }

    }
}
