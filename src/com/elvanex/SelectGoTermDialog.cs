/*
 * Defines a fixed-border dialog in which a tree viewer shows a concept graph with its
 * concept-to-gene table, and a text box echoes the node the user selects. The constructor wires
 * the viewer's nodeSelection event to nodeSelected, which copies the viewer's CurrentNode into the
 * text box. OK and Cancel set DialogResult and are the accept and cancel buttons, so a caller
 * shows the form with ShowDialog and reads CurrentNode after OK.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Windows.Forms ;
using System.Drawing.Drawing2D;


namespace com.elvanex{
	public class SelectGoTermDialog : System.Windows.Forms.Form
	{
		private GoTreeViewer goTreeViewer1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SelectGoTermDialog(org.welvano.ontology.model.Concept graph,System.Collections.Hashtable conceptGeneTable) {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			goTreeViewer1.ConceptGeneTable = conceptGeneTable;
			goTreeViewer1.Graph = graph;
			goTreeViewer1.nodeSelection += new EventHandler(this.nodeSelected);
			
		}

		public void nodeSelected(object source, System.EventArgs args) {
			if(source is GoTreeViewer) {
				this.textBox1.Text = ((GoTreeViewer)source).CurrentNode;
			}
		}

		public string CurrentNode {
			get {
				// Reads the viewer's node, not the text box, so text typed by hand is not
				// returned.
				return goTreeViewer1.CurrentNode;
			} set {
				goTreeViewer1.CurrentNode = value;
				textBox1.Text = value;
			}
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.goTreeViewer1 = new com.elvanex.GoTreeViewer();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// goTreeViewer1
			// 
			this.goTreeViewer1.CurrentNode = null;
			this.goTreeViewer1.Graph = null;
			this.goTreeViewer1.Location = new System.Drawing.Point(16, 16);
			this.goTreeViewer1.Name = "goTreeViewer1";
			this.goTreeViewer1.Size = new System.Drawing.Size(264, 192);
			this.goTreeViewer1.TabIndex = 0;
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(80, 216);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(200, 20);
			this.textBox1.TabIndex = 1;
			this.textBox1.Text = "Gene Ontology";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 216);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 23);
			this.label1.TabIndex = 2;
			this.label1.Text = "Term:";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.goTreeViewer1,
																					this.label1,
																					this.textBox1});
			this.groupBox1.Location = new System.Drawing.Point(16, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(296, 248);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Choose GO Term";
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.Location = new System.Drawing.Point(40, 272);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(96, 24);
			this.button1.TabIndex = 4;
			this.button1.Text = "OK";

			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(192, 272);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(96, 24);
			this.button2.TabIndex = 5;
			this.button2.Text = "Cancel";

			// 
			// SelectGoTermDialog
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(362, 312);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.button2,
																		  this.button1,
																		  this.groupBox1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectGoTermDialog";
			this.Text = "Select Go Term";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
	

}
