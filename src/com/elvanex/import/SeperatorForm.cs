using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace com.elvanex.import
{
	/// <summary>
	/// Wizard step that previews the first lines of the file split at the delimiter, and hands the
	/// column names (the header line, or "Column n") to the HeaderForm.
	/// </summary>
	public class SeperatorForm : WizardMainForm
	{
		public string FileName;
		public TEXTPARSEMODE Mode;
		public bool TabSeperated=true;
		public bool ContainsHeader=true;
		protected string[] headers;
		protected HeaderForm headerForm;
		private ListView previewList=new ListView();

		public SeperatorForm()
		{
			previewList.View=View.Details;
			previewList.Location=new Point(8,8);
			previewList.Size=new Size(304,320);
			ClientSize=new Size(319,338);
			Controls.Add(previewList);
			Text="Preview";
			headerForm=new HeaderForm();
			NextForm=headerForm;
		}

		protected char Delimiter
		{
			get {return TabSeperated ? '\t' : ',';}
		}

		/// <summary>
		/// Refills the preview each time the step is shown, as the earlier step may have changed.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (!Visible)
				return;
			ArrayList lines=new ArrayList();
			StreamReader sr=File.OpenText(FileName);
			string s;
			while (lines.Count<10 && (s=sr.ReadLine())!=null && s.Length>0)
				lines.Add(s.Split(Delimiter));
			sr.Close();
			headers=(string[])lines[0];
			if (ContainsHeader)
				lines.RemoveAt(0);
			else
			{
				headers=new string[headers.Length];
				for (int i=0;i<headers.Length;i++)
					headers[i]="Column "+(i+1);
			}
			previewList.Clear();
			foreach (string h in headers)
				previewList.Columns.Add(h, 70, HorizontalAlignment.Left);
			foreach (string[] line in lines)
				previewList.Items.Add(new ListViewItem(line));
		}

		protected override bool performTransition()
		{
			headerForm.FileName=FileName;
			headerForm.HasHeader=ContainsHeader;
			headerForm.Delimiter=Delimiter;
			headerForm.MODE=Mode;
			headerForm.Headers=headers;
			return true;
		}
	}
}
