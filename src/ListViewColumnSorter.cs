using System;
using System.Collections;
using System.Windows.Forms;

/**
    * <summary>Provide sorting capabilities for a ListView</summary>
    *
    * <remarks>
    * <para>from:</para>
    * <para>http://msdn.microsoft.com/library/default.asp?url=/library/en-us/dv_vstechart/html/vbtconIntroductionToListViewsPart2.asp</para>
    * </remarks>
    */
public class ListViewColumnSorter : IComparer {
	/**
	* <summary>Specifies the column to be sorted</summary>
	*/
	private int ColumnToSort;
	/**
	* <summary>Specifies the order in which to sort (ie 'Ascending').</summary>
	*/
	private SortOrder OrderOfSort;
	/**
	* <summary>Case insensitive comparer object</summary>
	*/
	private CaseInsensitiveComparer ObjectCompare;
		
	/**
        * <summary>Class constructor - initializes values</summary>
        *
        * <remarks>
        * <para>ColumnToSort 1, OrderOfSort Descending, ObjectCompare = new CaseInsensitiveComparer</para>
        * </remarks>
        */
	public ListViewColumnSorter() {
		// Initialize the column to '1'
		ColumnToSort = 1;
				
		// Initialize the sort order to 'descending'
		OrderOfSort = SortOrder.Descending;
				
		// Initialize the CaseInsensitiveComparer object
		ObjectCompare = new CaseInsensitiveComparer();
	}
		
	/**
        * <summary>This method is inherited from the IComparer interface</summary>
        *
        * <remarks>
        * <para>Compare two items by the column specified by</para>
        * <para>ColumnToSort (defaults to 1)</para>
        * </remarks>
        * <param name="x">First item to compare</param>
        * <param name="y">Second item to compare</param>
        */
	public int Compare(Object x, Object y) {
		int compareResult;
		// Both arguments must be ListViewItem; anything else throws InvalidCastException.
		ListViewItem listviewX, listviewY;

		// Cast the objects to be compared to ListViewItem objects
		listviewX = (ListViewItem)x;
		listviewY = (ListViewItem)y;
				
		// Column 0 compares as case-insensitive text. Every other column is parsed as a date in
		// the current culture, and text that does not parse throws FormatException. With the
		// defaults (column 1, descending) the newest date comes first. With Order set to None,
		// every pair compares equal.
		if (ColumnToSort == 0) {
			// Compare the two items
			compareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text, listviewY.SubItems[ColumnToSort].Text);
		} else {
			// Compare the two items
			compareResult = ObjectCompare.Compare(Convert.ToDateTime(listviewX.SubItems[ColumnToSort].Text), Convert.ToDateTime(listviewY.SubItems[ColumnToSort].Text));
		}

		// Calculate correct return value based on object comparison
		if (OrderOfSort == SortOrder.Ascending) {
			// Ascending sort is selected, return normal result of compare operation
		    return compareResult;
		} else if (OrderOfSort == SortOrder.Descending) {
			// Descending sort is selected, return negative result of compare operation
		    return (-compareResult);
		} else {
		    // Return '0' to indicate they are equal
			return 0;
		}
	}
		
	/**
        * <summary>Property for setting the column to be sorted</summary>
        */
	public int SortColumn {
		// Only stores the value. Items are not re-ordered until the ListView sorts again.
		set {
			ColumnToSort = value;
		}
		get {
			return ColumnToSort;
		}
	}
		
	/**
        * <summary>Property for setting the order for column sorting</summary>
        */
	public SortOrder Order {
		// Only stores the value. The order takes effect on the next sort.
		set {
			OrderOfSort = value;
		}
		get {
			return OrderOfSort;
		}
	}
		
}
