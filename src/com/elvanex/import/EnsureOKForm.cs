/*
 * The final wizard step; its public fields must be set before it is shown. When it becomes
 * visible, it lists the file, header flag and mode, then each column with its role. On Finish it
 * turns the role names in Mappings into column indexes and file settings on the shared connection.
 * Mappings and Headers are read as parallel arrays.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace com.elvanex.import
{
	/// <summary>
	/// Last wizard step: shows the chosen settings and, on Finish, sets them on the connection.
	/// </summary>
	public class EnsureOKForm : WizardMainForm
	{
		public HeaderForm headerForm;
		public string fileName;
		public string[] Mappings;
		public string[] Headers;
		public bool HasHeader;
		public char Delimiter;
		public TEXTPARSEMODE Mode;
		private ListView summaryList=new ListView();

		public EnsureOKForm()
		{
			summaryList.View=View.Details;
			summaryList.Columns.Add("Column", 150, HorizontalAlignment.Left);
			summaryList.Columns.Add("Role", 150, HorizontalAlignment.Left);
			summaryList.Location=new Point(8,8);
			summaryList.Size=new Size(304,320);
			ClientSize=new Size(319,338);
			Controls.Add(summaryList);
			Text="Confirm";
			// IsLast makes showWizard label the Next button Finish and end the wizard when this
			// step returns OK.
			IsLast=true;
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			// The list is rebuilt each time the form is shown, so values changed in earlier steps
			// after going Back appear again.
			if (!Visible)
				return;
			summaryList.Items.Clear();
			summaryList.Items.Add(new ListViewItem(new string[] {"File", fileName}));
			summaryList.Items.Add(new ListViewItem(new string[] {"Header line", HasHeader.ToString()}));
			summaryList.Items.Add(new ListViewItem(new string[] {"Mode", Mode.ToString()}));
			// Mappings is indexed by position in Headers, so it needs at least as many entries.
			for (int i=0;i<Headers.Length;i++)
				summaryList.Items.Add(new ListViewItem(new string[] {Headers[i], Mappings[i]}));
		}

		/// <summary>
		/// Blocks Finish without an Id column, or without a Data column unless the file is
		/// annotation only.
		/// </summary>
		protected override bool performTransition()
		{
			ArrayList data=new ArrayList();
			ArrayList annotation=new ArrayList();
			// The flags are reset before the scan so they reflect only the current Mappings.
			connection.hasId=false;
			connection.hasDescription=false;
			for (int i=0;i<Mappings.Length;i++)
			{
				// If several columns are marked Id, the last one wins; the same holds for
				// Description.
				if (Mappings[i]=="Id")
				{
					connection.IdColumn=i;
					connection.hasId=true;
				}
				else if (Mappings[i]=="Data")
					data.Add(i);
				else if (Mappings[i]=="Description")
				{
					connection.DescriptionColumn=i;
					connection.hasDescription=true;
				}
				else if (Mappings[i]=="Annotation")
					annotation.Add(i);
			}
			// Mode ANNOTATIONONLY with an Id column and only Annotation columns passes. Mode FULL
			// with no Data column stops here and leaves DataColumns and the file settings
			// unchanged.
			if (!connection.hasId || (data.Count==0 && Mode!=TEXTPARSEMODE.ANNOTATIONONLY))
			{
				MessageBox.Show("Choose an Id column and at least one Data column.");
				return false;
			}
			connection.DataColumns=(int[])data.ToArray(typeof(int));
			connection.AnnotationColumns=(int[])annotation.ToArray(typeof(int));
			connection.hasData=data.Count>0;
			// hasMapping follows from the Annotation columns found, not from the mode.
			connection.hasMapping=annotation.Count>0;
			connection.dataFileName=fileName;
			// Data and annotation are both read from the same file.
			connection.annotationFileName=fileName;
			connection.columnDelimiter=new char[] {Delimiter};
			connection.HasHeader=HasHeader;
			connection.ColumnNames=Headers;
			return true;
		}
	}
}
