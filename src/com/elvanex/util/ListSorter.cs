using System.Collections;
using System.Windows.Forms;
using System;

namespace com.elvanex.util
{
    /// <summary>
    /// Implements the manual sorting of items by columns.
    /// </summary>
    public class ListSorter : IComparer
    {
       

        /// <summary>
        /// Specifies the column to be sorted
        /// </summary>
        private int ColumnToSort;
        /// <summary>
        /// Specifies the order in which to sort (i.e. 'Ascending').
        /// </summary>
        private SortOrder OrderOfSort;
        /// <summary>
        /// Case insensitive comparer object
        /// </summary>
        private CaseInsensitiveComparer ObjectCompare;

        public bool IsNumeric = false;

        /// <summary>
        /// Class constructor.  Initializes various elements
        /// </summary>
        public ListSorter()
        {
            // Initialize the column to '0'
            ColumnToSort = 0;

            // Initialize the sort order to 'none'
            OrderOfSort = SortOrder.None;

            // Initialize the CaseInsensitiveComparer object
            ObjectCompare = new CaseInsensitiveComparer();
        }

        /// <summary>
        /// This method is inherited from the IComparer interface.  It compares the two objects passed using a case insensitive comparison.
        /// </summary>
        /// <param name="x">First object to be compared</param>
        /// <param name="y">Second object to be compared</param>
        /// <returns>The result of the comparison. "0" if equal, negative if 'x' is less than 'y' and positive if 'x' is greater than 'y'</returns>
        public int Compare(object x, object y)
        {
            // Any failure, such as a non-ListViewItem argument or a missing column, compares as
            // equal rather than throwing.
            try
            {



                // Cast the objects to be compared to ListViewItem objects
                ListViewItem listItem = (ListViewItem)x;
                ListViewItem listItem2 = (ListViewItem)y;

                // Numeric mode parses whole integers only. A cell that fails to parse makes the
                // pair compare equal, which can leave the sort order inconsistent.
                if (this.IsNumeric)
                {
                    try
                    {
                        int i = int.Parse(listItem.SubItems[ColumnToSort].Text);
                        int j = int.Parse(listItem2.SubItems[ColumnToSort].Text);
                        // Ascending places smaller numbers first, as the text path does. Large
                        // values can overflow the int difference and flip its sign.
                        if (this.OrderOfSort == SortOrder.Descending)
                            return j - i;
                        else
                            return i - j;
                    }
                    catch (Exception)
                    {
                        return 0;
                    }
                }
                // Compare the two items



                int compareResult = ObjectCompare.Compare(
                                  listItem.SubItems[ColumnToSort].Text,
                                  listItem2.SubItems[ColumnToSort].Text);

                // Calculate correct return value based on object comparison
                if (OrderOfSort == SortOrder.Ascending)
                {
                    // Ascending sort is selected, return normal result of compare operation
                    return compareResult;
                }
                else if (OrderOfSort == SortOrder.Descending)
                {
                    // Descending sort is selected, return negative result of compare operation
                    return (-compareResult);
                }
                else
                {
                    // Return '0' to indicate they are equal
                    return 0;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets or sets the number of the column to which to apply the sorting operation (Defaults to '0').
        /// </summary>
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
        /// <summary>
        /// Gets or sets the order of sorting to apply (for example, 'Ascending' or 'Descending').
        /// </summary>
        public System.Windows.Forms.SortOrder Order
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
