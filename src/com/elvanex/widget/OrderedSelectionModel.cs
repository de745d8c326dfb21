namespace com.elvanex.widget
{
	/// <summary>
	/// The order items are shown in: SelectionOrder[k] is the item shown k-th.
	/// </summary>
	public class OrderedSelectionModel
	{
		public int[] SelectionOrder;
	}
}
