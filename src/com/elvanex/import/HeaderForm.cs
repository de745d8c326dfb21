/*
 * A wizard page on which the user assigns a role (Id, Data, Description, Annotation or Ignore) to
 * each column of a delimited file, using one combo box per column. Setting MODE chooses which
 * roles are offered and the index of each role in possibleHeaders. Setting Headers then builds the
 * label and combo rows from that list. performTransition reads the chosen roles into mappings and
 * hands them, with file name, delimiter and mode, to the EnsureOKForm page. MODE should be set
 * before Headers, because the combos are filled from possibleHeaders when Headers is set.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace com.elvanex.import
{

	/// <summary>
	/// Zusammenfassung für Header.
	/// </summary>
	public class HeaderForm : WizardMainForm
	{
		protected string[] headers;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel headerPanel;
		protected static string[] fullHeaders={"Id", "Data", "Description", "Annotation", "Ignore"};
		protected static string[] annotationHeaders={"Id", "Description", "Annotation", "Ignore"};
		protected static string[] dataHeaders={"Id", "Data", "Description", "Ignore"};
		public string[] possibleHeaders={"Id", "Data", "Description", "Annotation", "Ignore"};
		public string FileName;
		protected string[] mappings;
		protected ComboBox[] cbs;
		public bool HasHeader=false;

		public char Delimiter='\t';
		/// <summary>
		/// These are indexes into possibleHeaders for each role, or -1 when the current mode does
		/// not offer that role; the starting values match the full list.
		/// </summary>
		public int DATA=1;
		public int DESCRIPTION=2;
		public int ID=0;
		public int ID2=-1;
		public int IGNORE=4;
		public int MAPPPING=3;
		public int MAPPINGSCORE=-1;

		private System.ComponentModel.IContainer components = null;

		protected TEXTPARSEMODE mode;
		public TEXTPARSEMODE MODE
		{
			get {return mode;}
			set
			{
				// Setting the same mode again keeps the current list and indexes.
				if (mode==value) return;
				
				mode=value;
				if (mode==TEXTPARSEMODE.FULL)
				{
					this.possibleHeaders=fullHeaders;
					ID=0;
					DATA=1;
					DESCRIPTION=2;
					MAPPPING=3;
					IGNORE=4;
				}
				else
					if (mode==TEXTPARSEMODE.DATAONLY)
				{
					this.possibleHeaders=dataHeaders;
					ID=0;
					DATA=1;
					DESCRIPTION=2;
					// In DATAONLY the list is Id, Data, Description, Ignore, so Ignore moves to
					// index 3 and there is no Annotation entry.
					MAPPPING=-1;
					IGNORE=3;
				}
				else
					if (mode==TEXTPARSEMODE.ANNOTATIONONLY)
				{
					this.possibleHeaders=annotationHeaders;
					ID=0;
					DESCRIPTION=1;
					MAPPPING=2;
					IGNORE=3;
					// In ANNOTATIONONLY, Description moves to index 1 and there is no Data entry.
					DATA=-1;
				}
			}
		}

		protected EnsureOKForm ensureForm;

		public HeaderForm() 
		{
			InitializeComponent();

			ensureForm=new EnsureOKForm();
			NextForm=ensureForm;
			
		}

		protected override bool performTransition()
		{
			ArrayList mms=new ArrayList();

			// mappings and cbs are created by the Headers setter, so Headers must be set before
			// this runs.
			for (int i=0;i<mappings.Length;i++)
			{
				mappings[i]=cbs[i].Text;
				// Collects the indexes of columns mapped to Annotation; the -1 check avoids
				// reading possibleHeaders[-1] in modes without that role.
				if ((MAPPPING!=-1)&&(mappings[i].Equals(this.possibleHeaders[this.MAPPPING])))
				{
					mms.Add(i);
				}
				if (mappings[i].Equals(this.possibleHeaders[this.ID]))
				{
				}


			}

	
			ensureForm.headerForm=this;
			ensureForm.fileName=this.FileName;
			ensureForm.Mappings=mappings;
			ensureForm.Headers=Headers;
			ensureForm.HasHeader=HasHeader;
			ensureForm.Delimiter=this.Delimiter;
			ensureForm.Mode=this.MODE;

			
			return true;
			


		}


		public string [] Headers
		{
			get
			{
				return headers;
			}
			set
			{
				headers=value;
				// A null value is stored but the panel keeps its old rows.
				if (headers==null)
				{
					return;
				}
				
				headerPanel.Controls.Clear();
				Graphics grfx=headerPanel.CreateGraphics();
				int yLoc=10;

				// Choices are kept when the column count is unchanged, so setting Headers again
				// with the same number of columns keeps them; otherwise every column starts as
				// Ignore.
				if ((mappings==null)||(mappings.Length!=headers.Length))
				{
					mappings=new string[headers.Length];
					for (int i=0;i<mappings.Length;i++)
						mappings[i]=possibleHeaders[this.IGNORE];
				}




				int maxLength=0;
				for (int i=0;i<headers.Length;i++)
				{
					// The widest header text plus 4 pixels becomes the width of every label, so
					// the "=" signs and combos line up in one column.
					int leng=(int) grfx.MeasureString(headers[i],this.Font).Width+4;
					if (maxLength<leng)
						maxLength=leng;
				}




				cbs=new ComboBox[headers.Length];
				
				for (int i=0;i<headers.Length;i++)
				{
					Label la=new Label();
					la.Text=headers[i];
					la.Location=new Point(10,yLoc);
					int leng=maxLength;
					la.Size=new Size(leng,20);

					// Right-to-left layout puts each header name against the "=" sign.
					la.RightToLeft=RightToLeft.Yes;
					
					Label la2=new Label();
					la2.Text="=";
					la2.Location=new Point(leng+15,yLoc);
					la2.Width=(int) grfx.MeasureString("=",this.Font,150).Width+4;
				
					cbs[i]=new ComboBox();
					cbs[i].Items.AddRange(this.possibleHeaders);
					cbs[i].Location=new Point(leng+30+la2.Width,yLoc);
					cbs[i].DropDownStyle=ComboBoxStyle.DropDownList;
					// Each row's height is the header text measured at a 150-pixel wrap width,
					// plus 10 pixels of spacing.
					yLoc+=(int)grfx.MeasureString(headers[i],this.Font,150).Height+10;
					
					this.headerPanel.Controls.Add(la);
					this.headerPanel.Controls.Add(la2);
					this.headerPanel.Controls.Add(cbs[i]);
					
					// Set after the items are added, so the drop-down list shows the stored role
					// for this column.
					cbs[i].Text=mappings[i];
				}


			}
		}

		

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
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


		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.headerPanel = new System.Windows.Forms.Panel();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();

			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.headerPanel});
			this.groupBox1.Location = new System.Drawing.Point(8, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(296, 264);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Assign Headers";

			this.headerPanel.AutoScroll = true;
			this.headerPanel.Location = new System.Drawing.Point(8, 24);
			this.headerPanel.Name = "headerPanel";
			this.headerPanel.Size = new System.Drawing.Size(280, 232);
			this.headerPanel.TabIndex = 0;
			
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(319, 338);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		 this.groupBox1});
			this.Name = "HeaderForm";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
