/*
 * A small modal dialog of four labelled text boxes in rows 28 pixels apart. After OK the caller
 * reads the four properties, each tied by index to one box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.elvanex.import
{
	/// <summary>
	/// Asks for the id-cleaning rules of a database: a prefix and a postfix to remove and to add.
	/// An empty box gives null.
	/// </summary>
	public class ImportFilterDialog : Form
	{
		/// <summary>
		/// The index order matches the names in the constructor and the properties: 0 remove
		/// prefix, 1 add prefix, 2 remove postfix, 3 add postfix.
		/// </summary>
		private TextBox[] boxes=new TextBox[4];

		public ImportFilterDialog()
		{
			string[] names={"Remove prefix","Add prefix","Remove postfix","Add postfix"};
			for (int i=0;i<4;i++)
			{
				Label l=new Label();
				l.Text=names[i];
				l.SetBounds(8,12+i*28,100,20);
				boxes[i]=new TextBox();
				boxes[i].SetBounds(112,8+i*28,160,20);
				Controls.Add(l);
				Controls.Add(boxes[i]);
			}
			Button ok=new Button();
			ok.Text="OK";
			ok.DialogResult=DialogResult.OK;
			ok.SetBounds(112,124,75,23);
			Button cancel=new Button();
			cancel.Text="Cancel";
			cancel.DialogResult=DialogResult.Cancel;
			cancel.SetBounds(197,124,75,23);
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton=ok;
			CancelButton=cancel;
			FormBorderStyle=FormBorderStyle.FixedDialog;
			MaximizeBox=false;
			MinimizeBox=false;
			ShowInTaskbar=false;
			ClientSize=new Size(280,156);
			Text="Import filter";
		}

		private string boxText(int i)
		{
			// The text is not trimmed, so a box holding only spaces returns those spaces rather
			// than null.
			return boxes[i].Text.Length>0 ? boxes[i].Text : null;
		}

		public string PrefixRemove {get {return boxText(0);}}
		public string PrefixAdd {get {return boxText(1);}}
		public string PostfixRemove {get {return boxText(2);}}
		public string PostfixAdd {get {return boxText(3);}}
	}
}
