namespace com.elvanex.dialogs
{
	/// <summary>
	/// Asks for one constraint: its name, the header it acts on, "ceiling" or "floor" and the value.
	/// </summary>
	public class NewConstraintDialog : NewFilterDialog
	{
		public NewConstraintDialog()
		{
			Text = "New Constraint";
			nameBox.Text = "Constraint";
			label2.Text = "Apply";
			operatorBox.Items.Clear();
			operatorBox.Items.AddRange(new object[] {"ceiling", "floor"});
			operatorBox.SelectedIndex = 0;
			valueBox.Items.Clear();
		}

		public string ConstraintName
		{
			get { return FilterName; }
			set { FilterName = value; }
		}
	}
}
