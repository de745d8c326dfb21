/*
 * A modal dialog for editing a table of named value constraints, with the table keys listed in a
 * list box. New opens a NewConstraintDialog and builds a ConstrainByValue from the operator,
 * number and header it returns. Modify fills that dialog from the selected entry and swaps the
 * result in at the same list position. Remove deletes the selected entry. Every change touches
 * both the list box and the hashtable, so the list items and table keys stay in step, and
 * HeaderTable turns a displayed header into the Action string that is stored.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using com.elvanex.widget;
using com.elvanex.command;
using com.elvanex.util;
using com.elvanex.model;

namespace com.elvanex.dialogs
{
	public class ConstraintDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Button newfilterButton;
		private System.Windows.Forms.Button modifyFilterButton;
		private System.Windows.Forms.Button removeFilterButton;
		/// <summary>
		/// Header names offered in the constraint dialog; the New handler reads headers[0], so the
		/// array must hold at least one entry.
		/// </summary>
		public string[] headers;
		public Hashtable constraints;
		/// <summary>
		/// Maps a displayed header to the Action value stored on a constraint; a header not found
		/// here is stored as its own Action.
		/// </summary>
		public System.Collections.Hashtable HeaderTable=new Hashtable();

		///
		/// Required designer variable.
		///
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Lists the keys of an existing table; the modify and remove buttons keep their designer
		/// state, which is enabled.
		/// </summary>
		public ConstraintDialog(Hashtable c, String[] h)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			constraints = c;
			headers = h;
			
			foreach(String an in constraints.Keys)
			{
				listBox1.Items.Add(an);
			}
		}

		/// <summary>
		/// Starts with an empty table, so modify and remove are disabled until the first constraint
		/// is added.
		/// </summary>
		public ConstraintDialog(String[] h)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			modifyFilterButton.Enabled = false;
			removeFilterButton.Enabled = false;
			headers = h;
			constraints = new Hashtable();
		}

		public Hashtable Constraints
		{
			get
			{
				return constraints;
			}
			set
			{
				constraints = value;
				// Buttons are only switched on here; an empty table leaves them as they were
				// before the list is rebuilt.
				if (constraints.Count != 0)
				{
					modifyFilterButton.Enabled = true;
					removeFilterButton.Enabled = true;
				}

				listBox1.Items.Clear();
				foreach(String an in constraints.Keys)
				{
					listBox1.Items.Add(an);
				}

			}
		}
		

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.newfilterButton = new System.Windows.Forms.Button();
			this.modifyFilterButton = new System.Windows.Forms.Button();
			this.removeFilterButton = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.listBox1});
			this.groupBox1.Location = new System.Drawing.Point(16, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(200, 160);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "constraints";
			// 
			// listBox1
			// 
			this.listBox1.Location = new System.Drawing.Point(8, 24);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(184, 121);
			this.listBox1.TabIndex = 0;
			// 
			// newfilterButton
			// 
			this.newfilterButton.Location = new System.Drawing.Point(224, 40);
			this.newfilterButton.Name = "newfilterButton";
			this.newfilterButton.Size = new System.Drawing.Size(88, 24);
			this.newfilterButton.TabIndex = 3;
			this.newfilterButton.Text = "New..";
			this.newfilterButton.Click += new System.EventHandler(this.newfilterButton_Click);
			// 
			// modifyFilterButton
			// 
			this.modifyFilterButton.Location = new System.Drawing.Point(224, 80);
			this.modifyFilterButton.Name = "modifyFilterButton";
			this.modifyFilterButton.Size = new System.Drawing.Size(88, 24);
			this.modifyFilterButton.TabIndex = 4;
			this.modifyFilterButton.Text = "Modify...";
			this.modifyFilterButton.Click += new System.EventHandler(this.modifyFilterButton_Click);
			// 
			// removeFilterButton
			// 
			this.removeFilterButton.Location = new System.Drawing.Point(224, 120);
			this.removeFilterButton.Name = "removeFilterButton";
			this.removeFilterButton.Size = new System.Drawing.Size(88, 24);
			this.removeFilterButton.TabIndex = 5;
			this.removeFilterButton.Text = "Remove";
			this.removeFilterButton.Click += new System.EventHandler(this.removeFilterButton_Click);
			// 
			// button4
			// 
			this.button4.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button4.Location = new System.Drawing.Point(24, 200);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(88, 24);
			this.button4.TabIndex = 6;
			this.button4.Text = "OK";
			// 
			// button5
			// 
			this.button5.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button5.Location = new System.Drawing.Point(200, 200);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(88, 24);
			this.button5.TabIndex = 7;
			this.button5.Text = "Cancel";
			// 
			// ConstraintDialog
			// 
			this.AcceptButton = this.button4;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button5;
			this.ClientSize = new System.Drawing.Size(328, 246);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.button5,
																		  this.button4,
																		  this.removeFilterButton,
																		  this.modifyFilterButton,
																		  this.newfilterButton,
																		  this.groupBox1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FilterDialog";
			this.Text = "FilterDialog";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void newfilterButton_Click(object sender, System.EventArgs e)
		{
			NewConstraintDialog newdialog = new NewConstraintDialog();
			newdialog.HeaderValues = headers;
			newdialog.HeaderName = headers[0];
			newdialog.ShowDialog(this);
			
			if (newdialog.DialogResult == DialogResult.OK)
			{
				String Cname = newdialog.ConstraintName;
				
				// A clashing name is not numbered from the user's text but replaced with the first
				// free "Constraint", "Constraint1", "Constraint2"…; with "Constraint" and
				// "Constraint1" taken, the loop ends on "Constraint2".
				if (constraints.Contains(Cname))
				{
					String temp = "Constraint";
					
					String hold = temp;
					int count = 1;
					while (constraints.Contains(hold))
						hold = temp + (count++).ToString();
					
					Cname = hold;
				}
				
				String op = newdialog.OperatorName;
				String val = newdialog.ValueName;
				String an = newdialog.HeaderName;

				ConstrainByValue.Operator opdata;
				
				// Only "floor" gives Min; "ceiling" and any other text give Max.
				switch (op)
				{
					case "floor":
						opdata = ConstrainByValue.Operator.Min;
						break;
					default:
						opdata = ConstrainByValue.Operator.Max;
						break;
				}

				try
				{
					// On a FormatException nothing below runs, so neither the list nor the table
					// gains an entry.
					double dval = (double) double.Parse(val);
					
					ConstrainByValue newconstraint = new ConstrainByValue(opdata, dval);
					
					newconstraint.DisplayAction = an;
					
					if (HeaderTable.Contains(an))
					{
						newconstraint.Action = (String) HeaderTable[an];
					}
					else
						newconstraint.Action = an;
					
					listBox1.Items.Add(Cname);
					
					constraints.Add(Cname, newconstraint);
					
					if (!modifyFilterButton.Enabled)
						modifyFilterButton.Enabled = true;
					
					if (!removeFilterButton.Enabled)
						removeFilterButton.Enabled = true;

				}
				catch (FormatException)
				{
					MessageBox.Show("You need to enter a number (" + val + " is not valid)", "Parse Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}

			}
		}

		private void modifyFilterButton_Click(object sender, System.EventArgs e)
		{
			if (listBox1.SelectedItem == null)
				return;

			String item = (String) listBox1.SelectedItem;

			if (item == null)
				return;

			int index = listBox1.SelectedIndex;
			
			NewConstraintDialog newdialog = new NewConstraintDialog();

			// Assumes every value in the table is a ConstrainByValue.
			ConstrainByValue constraint = (ConstrainByValue) constraints[item];
			
			newdialog.HeaderValues = headers;
			newdialog.ValueName = constraint.Item.ToString();
			
			// Reverse of the mapping used when saving: Min shows as "floor", anything else as
			// "ceiling".
			switch(constraint.Operation)
			{
				default:
					newdialog.OperatorName = "ceiling";
					break;
				case ConstrainByValue.Operator.Min:
					newdialog.OperatorName = "floor";
					break;
			}

			newdialog.ConstraintName = item;
			newdialog.HeaderName = constraint.DisplayAction;
			
			newdialog.ShowDialog(this);
			
			if (newdialog.DialogResult == DialogResult.OK)
			{
				String Cname = newdialog.ConstraintName;
				
				// Keeping the entry's own name is allowed; renaming happens only when the new name
				// belongs to a different entry.
				if ((constraints.Contains(Cname))&&(!Cname.Equals(item)))
				{
					String temp = "Constraint";
					
					String hold = temp;
					int count = 1;
					while (constraints.Contains(hold))
						hold = temp + (count++).ToString();
					
					Cname = hold;
				}
				
				String op = newdialog.OperatorName;
				String val = newdialog.ValueName;
				String an = newdialog.HeaderName;

				ConstrainByValue.Operator opdata;
				
				switch (op)
				{
					case "floor":
						opdata = ConstrainByValue.Operator.Min;
						break;
					default:
						opdata = ConstrainByValue.Operator.Max;
						break;
				}

				try
				{
					double dval = (double) double.Parse(val);
					
					ConstrainByValue newconstraint = new ConstrainByValue(opdata, dval);
					
					newconstraint.DisplayAction = an;
					
					if (HeaderTable.Contains(an))
					{
						newconstraint.Action = (String) HeaderTable[an];
					}
					else
						newconstraint.Action = an;
					
					if (!modifyFilterButton.Enabled)
						modifyFilterButton.Enabled = true;
					
					if (!removeFilterButton.Enabled)
						removeFilterButton.Enabled = true;
					
					// The old entry is removed only after the number parses, so a bad value leaves
					// it untouched; reinserting at the saved index keeps its place in the list.
					listBox1.Items.Remove(item);
					constraints.Remove(item);
					
					listBox1.Items.Insert(index, Cname);
					constraints.Add(Cname, newconstraint);
					
				}
				catch (FormatException)
				{
					MessageBox.Show("You need to enter a number (" + val + " is not valid)", "Parse Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		private void removeFilterButton_Click(object sender, System.EventArgs e)
		{
			if (listBox1.SelectedItem == null)
				return;

			String item = (String) listBox1.SelectedItem;

			if (item == null)
				return;

			listBox1.Items.Remove(item);
			constraints.Remove(item);
			
			// With the last entry gone there is nothing to modify or remove.
			if (listBox1.Items.Count == 0)
			{
				modifyFilterButton.Enabled = false;
				removeFilterButton.Enabled = false;
			}
		}
	}
}
