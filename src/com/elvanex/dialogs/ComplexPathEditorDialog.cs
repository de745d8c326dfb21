/*
 * Dialog that builds a chain of hops from Source to Target, one layer at a time. Each layer shows
 * a name and a combo of the names pathData lists for it. Picking an item drops every later layer.
 * If the pick is Target, OK is enabled; otherwise a new layer is added from the pick, unless that
 * would repeat a name or return to Source. The Source, Target and PathData setters rebuild the
 * layers once all three are set, in any order. getNavigation reads back the chosen path.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace com.elvanex.dialogs
{
	/// <summary>
	/// Summary description for ComplexPathEditorDialog.
	/// </summary>
	public class ComplexPathEditorDialog : System.Windows.Forms.Form
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Label mainLabel;
		private System.Windows.Forms.Panel pathPanel;
		protected string target;
		protected string source;
		/// <summary>
		/// Maps a name to an ArrayList of the names reachable from it; addNewLayer casts each
		/// looked-up value straight to ArrayList.
		/// </summary>
		protected Hashtable pathData;
		/// <summary>
		/// Maps each layer's ComboBox to that layer's index in panels, and must be kept in step
		/// with panels.
		/// </summary>
		protected Hashtable comboLookup;
		protected ArrayList panels;

		private System.ComponentModel.Container components = null;

		public ComplexPathEditorDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary>
		/// Slot 0 holds Source and slot i+1 holds layer i's selection. For example, Source A with
		/// layers choosing B then C gives {A, B, C}. Every layer must have a selection, because
		/// SelectedItem is dereferenced.
		/// </summary>
		public string[] getNavigation()
		{
			string[] ret = new string[panels.Count+1];
			ret[0] = Source;
			foreach(ComboBox cb in comboLookup.Keys)
			{
				int i = (int)comboLookup[cb];
				ret[i+1] = cb.SelectedItem.ToString();
			}
			return ret;
		}

		public Hashtable PathData
		{
			get
			{
				return pathData;
			}
			set
			{
				pathData = value;
				if(pathData == null)
					return;
				if(target == null || source == null)
					return;
				setUpPanel();
			}
		}

		/// <summary>
		/// Discards every earlier layer and its lookup entry, then starts again from a single layer
		/// listing what Source leads to.
		/// </summary>
		protected void setUpPanel()
		{
			comboLookup = new Hashtable();
			pathPanel.Controls.Clear();
			panels = new ArrayList();
			addNewLayer(Source);
			
		}
        
		/// <summary>
		/// Returns true when the path has no repeats. It returns false if two layers chose the same
		/// name or any layer chose Source; for example, A -&gt; B -&gt; A returns false, so no
		/// layer is added after the second A.
		/// </summary>
		public bool performCyclicCheck()
		{
			bool ret = false;
			ArrayList temp = new ArrayList();
			foreach(ComboBox cb in comboLookup.Keys)
			{
				if(temp.Contains(cb.SelectedItem.ToString()))
				{
					ret = true;
				}
				temp.Add(cb.SelectedItem.ToString());
			}
			if(temp.Contains(Source))
				ret = true;

			return !ret;
		}

		public void newNavigationRequest(object sender, EventArgs args)
		{
			if(!comboLookup.Contains(sender))
				return;
			ComboBox cb = (ComboBox)sender;
			int ind = (int)comboLookup[sender];
			// Choosing in a layer other than the last first removes every later layer, walking
			// from the end so RemoveAt indexes stay valid. Their combos are removed from
			// comboLookup only afterwards, since the Hashtable cannot change while its keys are
			// being enumerated.
			if(ind+1 < panels.Count)
			{
				ArrayList items = new ArrayList();
				for(int i = panels.Count-1; i > ind; i--)
				{
					pathPanel.Controls.Remove((Control)(Panel)panels[i]);
					panels.RemoveAt(i);
					foreach(ComboBox cbb in comboLookup.Keys)
					{
						int j =(int) comboLookup[cbb];
						if(j == i)
							items.Add(cbb);
					}
				}
				for(int i = 0; i < items.Count; i++)
					comboLookup.Remove(items[i]);
			}

			// Reaching Target ends the path and enables OK. Any other choice disables OK and
			// extends the path by one layer, provided no name repeats.
			if(cb.SelectedItem.ToString().Equals(Target))
			{
				okButton.Enabled = true;
			}
			else
			{
				okButton.Enabled = false;
				if(performCyclicCheck())
					addNewLayer(cb.SelectedItem.ToString());
			}
		}

		protected void addNewLayer(string fromName)
		{
			Panel p = new Panel();
			// Each layer is 50 pixels tall and stacked by its index below a 10-pixel margin, so
			// layer 2 sits at y = 110.
			p.Size = new Size(pathPanel.Width - 10, 50);
			p.Location = new Point(5, 10 + panels.Count*50);
			
			Label sl = new Label();
			sl.Text = fromName;
			sl.TextAlign = ContentAlignment.MiddleCenter;
			sl.Location = new Point(5,10);

			Label trans = new Label();
			trans.Text = "->";
			trans.TextAlign = ContentAlignment.MiddleCenter;
			trans.Location = new Point(105, 10);

			ComboBox end = new ComboBox();
			// A name with no pathData entry leaves targs null, and the loop fails at targs.Count.
			ArrayList targs = (ArrayList)pathData[fromName];
			for(int i = 0; i < targs.Count; i++)
				end.Items.Add(targs[i]);
			end.Location = new Point(205, 10);
			end.DropDownStyle = ComboBoxStyle.DropDownList;

			p.Controls.Add(sl);
			p.Controls.Add(trans);
			p.Controls.Add(end);

			pathPanel.Controls.Add(p);

			end.SelectedIndexChanged+=new EventHandler(this.newNavigationRequest);

			// The new combo's index is panels.Count taken before the Add, which keeps comboLookup
			// and panels aligned.
			comboLookup.Add(end, panels.Count);
			panels.Add(p);
		}

		public string Target
		{
			get
			{
				return target;
			}
			set
			{
				target = value;
				// Does nothing until both Source and Target are set, and rebuilds only when
				// pathData is also present.
				if(target == null || source == null)
					return;
				mainLabel.Text = "Association for " + source + " to " + target;
				if(pathData!=null)
					setUpPanel();
			}
		}
		public string Source
		{
			get
			{
				return source;
			}
			set
			{
				source = value;
				if(target == null || source == null)
					return;
				mainLabel.Text = "Association for " + source + " to " + target;
				if(pathData!=null)
					setUpPanel();
			}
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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.mainLabel = new System.Windows.Forms.Label();
			this.pathPanel = new System.Windows.Forms.Panel();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.pathPanel});
			this.groupBox1.Location = new System.Drawing.Point(8, 32);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(440, 176);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Edit Assocation";
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Enabled = false;
			this.okButton.Location = new System.Drawing.Point(256, 224);
			this.okButton.Name = "okButton";
			this.okButton.TabIndex = 1;
			this.okButton.Text = "OK";
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(40, 224);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "Cancel";
			// 
			// mainLabel
			// 
			this.mainLabel.Location = new System.Drawing.Point(24, 8);
			this.mainLabel.Name = "mainLabel";
			this.mainLabel.Size = new System.Drawing.Size(304, 16);
			this.mainLabel.TabIndex = 3;
			// 
			// pathPanel
			// 
			this.pathPanel.AutoScroll = true;
			this.pathPanel.Location = new System.Drawing.Point(8, 16);
			this.pathPanel.Name = "pathPanel";
			this.pathPanel.Size = new System.Drawing.Size(416, 152);
			this.pathPanel.TabIndex = 0;
			// 
			// ComplexPathEditorDialog
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(458, 254);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.mainLabel,
																		  this.cancelButton,
																		  this.okButton,
																		  this.groupBox1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ComplexPathEditorDialog";
			this.Text = "ComplexPathEditorDialog";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
