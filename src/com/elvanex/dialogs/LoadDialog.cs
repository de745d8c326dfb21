using System;
using System.Windows.Forms;

namespace com.elvanex.dialogs
{
	/*Form for choosing which items to load.*/
	public class LoadDialog : Form
	{
		private System.Windows.Forms.ListBox UnselectedList;
		private System.Windows.Forms.ListBox SelectedList;
		private System.Windows.Forms.Button DeselectButton;
		private System.Windows.Forms.Button SelectButton;
		private System.Windows.Forms.Button LDAcceptButton;
		private System.Windows.Forms.Button LDCancelButton;
		
		/*whether a checkbox is displayed, in which case checkBoxState indicates whether it is ticked*/
		public bool CheckBoxState {
			get {
				return this.firstCheckBox.Checked;
			}
			// Setting the state also shows the checkbox. While it stays hidden, the getter returns
			// the designer default, which is ticked.
			set {
					this.firstCheckBox.Visible = true;
				   	this.firstCheckBox.Checked = value;
			}
		}
		public string CheckBoxText {
			get {
					return this.firstCheckBox.Text;
			}
			// Setting the text also shows the checkbox, independently of CheckBoxState.
			set {
					this.firstCheckBox.Visible = true;
					this.firstCheckBox.Text = value;
			}	
		}

		protected String[]results;
		protected object[]objectResults;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox firstCheckBox;

		/// <summary>
		/// The constructor replaces the -1 default with the total item count. The selected list can
		/// never hold more than that, so the cap in SelectButton_Click only acts if a caller lowers
		/// this value afterwards. Zero or less turns the cap off.
		/// </summary>
		public int MaxSelected = -1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/*The constructor lets the user specify a list of unselected items and a list of selected ones.*/
		public LoadDialog(object[]unselected, object[]selected)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			if(unselected!=null)this.UnselectedList.Items.AddRange(unselected);
			if(selected!=null)this.SelectedList.Items.AddRange(selected);
			this.MaxSelected=this.UnselectedList.Items.Count+this.SelectedList.Items.Count;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources=new System.Resources.ResourceManager(typeof(LoadDialog));
			this.LDAcceptButton=new System.Windows.Forms.Button();
			this.LDCancelButton=new System.Windows.Forms.Button();
			this.UnselectedList=new System.Windows.Forms.ListBox();
			this.SelectedList=new System.Windows.Forms.ListBox();
			this.DeselectButton=new System.Windows.Forms.Button();
			this.SelectButton=new System.Windows.Forms.Button();
			this.label1=new System.Windows.Forms.Label();
			this.label2=new System.Windows.Forms.Label();
			this.firstCheckBox=new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// LDAcceptButton
			// 
			this.LDAcceptButton.DialogResult=System.Windows.Forms.DialogResult.OK;
			this.LDAcceptButton.Location=new System.Drawing.Point(8, 184);
			this.LDAcceptButton.Name="LDAcceptButton";
			this.LDAcceptButton.Size=new System.Drawing.Size(176, 24);
			this.LDAcceptButton.TabIndex=1;
			this.LDAcceptButton.Text="Accept";
			this.LDAcceptButton.Click+=new System.EventHandler(this.LDAcceptButton_Click);
			// 
			// LDCancelButton
			// 
			this.LDCancelButton.DialogResult=System.Windows.Forms.DialogResult.Cancel;
			this.LDCancelButton.Location=new System.Drawing.Point(232, 184);
			this.LDCancelButton.Name="LDCancelButton";
			this.LDCancelButton.Size=new System.Drawing.Size(176, 24);
			this.LDCancelButton.TabIndex=2;
			this.LDCancelButton.Text="Cancel";
			// 
			// UnselectedList
			// 
			this.UnselectedList.HorizontalScrollbar=true;
			this.UnselectedList.Location=new System.Drawing.Point(8, 32);
			this.UnselectedList.Name="UnselectedList";
			this.UnselectedList.SelectionMode=System.Windows.Forms.SelectionMode.MultiExtended;
			this.UnselectedList.Size=new System.Drawing.Size(175, 121);
			this.UnselectedList.TabIndex=3;
			// 
			// SelectedList
			// 
			this.SelectedList.HorizontalScrollbar=true;
			this.SelectedList.Location=new System.Drawing.Point(232, 32);
			this.SelectedList.Name="SelectedList";
			this.SelectedList.SelectionMode=System.Windows.Forms.SelectionMode.MultiExtended;
			this.SelectedList.Size=new System.Drawing.Size(175, 121);
			this.SelectedList.TabIndex=4;
			// 
			// DeselectButton
			// 
			this.DeselectButton.Image=((System.Drawing.Image)(resources.GetObject("DeselectButton.Image")));
			this.DeselectButton.Location=new System.Drawing.Point(192, 48);
			this.DeselectButton.Name="DeselectButton";
			this.DeselectButton.Size=new System.Drawing.Size(32, 24);
			this.DeselectButton.TabIndex=5;
			this.DeselectButton.Click+=new System.EventHandler(this.DeselectButton_Click);
			// 
			// SelectButton
			// 
			this.SelectButton.Image=((System.Drawing.Image)(resources.GetObject("SelectButton.Image")));
			this.SelectButton.Location=new System.Drawing.Point(192, 96);
			this.SelectButton.Name="SelectButton";
			this.SelectButton.Size=new System.Drawing.Size(32, 24);
			this.SelectButton.TabIndex=6;
			this.SelectButton.Click+=new System.EventHandler(this.SelectButton_Click);
			// 
			// label1
			// 
			this.label1.Font=new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location=new System.Drawing.Point(16, 8);
			this.label1.Name="label1";
			this.label1.Size=new System.Drawing.Size(168, 16);
			this.label1.TabIndex=7;
			this.label1.Text="Unselected";
			// 
			// label2
			// 
			this.label2.Font=new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location=new System.Drawing.Point(232, 8);
			this.label2.Name="label2";
			this.label2.Size=new System.Drawing.Size(168, 16);
			this.label2.TabIndex=8;
			this.label2.Text="Selected";
			// 
			// firstCheckBox
			// 
			this.firstCheckBox.Checked=true;
			this.firstCheckBox.CheckState=System.Windows.Forms.CheckState.Checked;
			this.firstCheckBox.Location=new System.Drawing.Point(8, 160);
			this.firstCheckBox.Name="firstCheckBox";
			this.firstCheckBox.RightToLeft=System.Windows.Forms.RightToLeft.Yes;
			this.firstCheckBox.Size=new System.Drawing.Size(392, 16);
			this.firstCheckBox.TabIndex=9;
			this.firstCheckBox.Visible=false;
			// 
			// LoadDialog
			// 
			this.AcceptButton=this.LDAcceptButton;
			this.AutoScaleBaseSize=new System.Drawing.Size(5, 13);
			this.CancelButton=this.LDCancelButton;
			this.ClientSize=new System.Drawing.Size(418, 216);
			this.ControlBox=false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.firstCheckBox, this.label2, this.label1, this.SelectButton, this.DeselectButton, this.SelectedList, this.UnselectedList, this.LDCancelButton, this.LDAcceptButton});
			this.FormBorderStyle=System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox=false;
			this.MinimizeBox=false;
			this.Name="LoadDialog";
			this.Text="Load Expression Data";
			this.ResumeLayout(false);

		}
		#endregion

		/*move selected items from the unselected list box to the selected one*/
		private void SelectButton_Click(object sender, System.EventArgs e)
		{
			//copy selected indices to sorted array so the selected indices can be removed from the
			//parallel array of objects safely.
			int[]selectedIndices=new int[UnselectedList.SelectedIndices.Count];
			int i=0;
			foreach(int selected in UnselectedList.SelectedIndices)
			{
				selectedIndices[i++]=selected;
			}

			ListBox.ObjectCollection unselectedObjectCollection=this.UnselectedList.Items;
			ListBox.ObjectCollection selectedObjectCollection=this.SelectedList.Items;
			//sort and move indices from high to low to preserve validity
			Array.Sort(selectedIndices);
			Array.Reverse(selectedIndices);
				
			// Items are removed from the highest index down so lower indices stay valid. As a
			// result, items moved in one click are appended in reverse of their listed order.
			for(i=0;i<selectedIndices.Length;i++)
			{
				object the=unselectedObjectCollection[selectedIndices[i]];
				unselectedObjectCollection.RemoveAt(selectedIndices[i]);
				selectedObjectCollection.Add(the);
			}
			//if this is to restrict the size of the selected collection by shuffling things into the other collection,great.
			if(MaxSelected>0)
			{
				object dislocateOldestSelection;
				// Add always appends, so index 0 is the earliest remaining selection. It is moved
				// to the end of the unselected list.
				while(selectedObjectCollection.Count>MaxSelected){
					dislocateOldestSelection=selectedObjectCollection[0];
					selectedObjectCollection.Remove(dislocateOldestSelection);
					unselectedObjectCollection.Add(dislocateOldestSelection);
				}
			}
		}
		/*swap unselected things back*/
		private void DeselectButton_Click(object sender, System.EventArgs e)
		{
			//copy selected indices to sorted array so the selected indices can be removed from the
			//parallel array of objects safely.
			
			int[]selectedIndices=new int[SelectedList.SelectedIndices.Count];
			int i=0;
			foreach(int selected in SelectedList.SelectedIndices)
			{
				selectedIndices[i++]=selected;
			}
			ListBox.ObjectCollection unselectedObjectCollection=this.UnselectedList.Items;
			ListBox.ObjectCollection selectedObjectCollection=this.SelectedList.Items;
			//sort and move indices from high to low to preserve validity
				
			Array.Sort(selectedIndices);
			Array.Reverse(selectedIndices);

			for(i=0;i<selectedIndices.Length;i++)
			{
				object the=selectedObjectCollection[selectedIndices[i]];
				selectedObjectCollection.RemoveAt(selectedIndices[i]);
				unselectedObjectCollection.Add(the);
			}
			
		}
		/*accept button handler - get the strings indicating the names of the
		 * objects under consideration that are selected.*/
		private void LDAcceptButton_Click(object sender, System.EventArgs e)
		{
			ListBox.ObjectCollection selectedObjectCollection= SelectedList.Items;

			// The arrays are filled only on Accept, so after Cancel both Selected and
			// SelectedObjects stay null. The button's DialogResult closes the form once this
			// handler returns.
			this.results=new String[selectedObjectCollection.Count];
			this.objectResults=new Object[selectedObjectCollection.Count];
			for(int i=0;i<this.results.Length;i++)
			{
				// A Library reports its id and anything else reports its ToString text. Both
				// arrays keep the selected list's order.
				if(selectedObjectCollection[i] is com.elvanex.model.Library)
				{
					results[i]=((com.elvanex.model.Library)selectedObjectCollection[i]).id;
				}
				else results[i]=selectedObjectCollection[i].ToString();
				
				objectResults[i]=selectedObjectCollection[i];
			}
		}
		/*accessor for the objects under consideration, if the form was accepted*/
		public object[]SelectedObjects
		{
			get{return objectResults;}
		}
		/*accessor for the strings corresponding to the names of the objects
		 * under consideration, if the form was accepted by the user.*/
		public String[]Selected
		{
			get{return results;}
		}
		/*test harness for adding objects to the selected list box or the
		 * unselected list box. */
		public static void aMain(String[]args){
			String[]unselected={"fred","ringo","pebles","mug","cfdsfd","mug"};
			LoadDialog ld=new LoadDialog( unselected, null);
			ld.ShowDialog();
		}

	}
}
