/*
 * A user control that shows every gene header in one list and the genes marked in a Selection in
 * another. Choosing a selection from the popup menu stores it in CurrentSelection and defers
 * setGeneListBox with BeginInvoke. setGeneListBox rebuilds the right-hand list from allGeneArray,
 * a cache of list items that holds one item per header, where the array index and each item's Tag
 * are the header index. The Add and Remove buttons flip bits in lastSelection, recolour items
 * (AliceBlue when selected, LightGray when not) and report the change to the selection table. New
 * selections can be created by name or read from a text file of gene names, and Headers must be
 * set before any of this runs.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using com.elvanex.model;
using com.elvanex.util;
using com.elvanex.command;
using com.elvanex.dialogs;

namespace com.elvanex.widget
{
	public class CurrentGeneListControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ListView currentGeneListBox;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Label label1;
		protected string[] headers;
        public System.Windows.Forms.ListView AllGenesBox;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		protected System.Collections.Hashtable allSelections;
		/// <summary>
		/// The selection most recently loaded into the lists; the Add and Remove buttons edit its
		/// bits directly, and a reload of the same selection is skipped.
		/// </summary>
		protected com.elvanex.model.Selection lastSelection=null;
		private System.Windows.Forms.ColumnHeader columnHeader3;
        public System.Windows.Forms.ContextMenu templateMenu;
        private SelectionContextMenu SelectionMenu;
        /// <summary>
        /// allGeneArray index i holds the item for headers[i]; items are created lazily by pageIt.
        /// </summary>
        protected System.Windows.Forms.ListViewItem[] allGeneArray, allHeadersArray;
        protected int PageSize=500;
        protected int CurrentPage=0;
		private System.Windows.Forms.Button createButton;
		private System.Windows.Forms.Button SelectionMenuButton;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Button openFileButton;
        private Label statusLabel;
        public Selection CurrentSelection;

		public CurrentGeneListControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // Opening on MouseDown shows the menu while the button is still pressed.
            SelectionMenuButton.MouseDown += new MouseEventHandler(popupSelectionMenu);

            SelectionMenu = new SelectionContextMenu(SelectionContextMenu.Mode.AllSelections);

            SelectionMenu.shandler += new SelectionEventHandler(selectionPopup);
		}

        public string[] Headers
        {
            get
            {
                return headers;
            }
            set
            {
                headers = value;
                // The cache of list items is sized to the header count and is thrown away whenever
                // the headers change, along with the rows shown, so pageIt builds and adds fresh
                // items. Setting null keeps the old cache.
                if (headers != null)
                {
                    allGeneArray= new ListViewItem[headers.Length];
                    AllGenesBox.Items.Clear();
                }
            }
		}

        public void popupSelectionMenu(Object sender, MouseEventArgs e)
        {
            // Point(0, Height) anchors the menu at the button's bottom-left corner, so it drops
            // down beneath it.
            SelectionMenu.Show(SelectionMenuButton, new Point(0, SelectionMenuButton.Height));
        }

        public void selectionPopup(Object sender, SelectionEventArgs args)
        {
            Selection selection = args.Selection;
            CurrentSelection = selection;

            // The control stays disabled until setGeneListBox, run on the UI thread once this
            // event is done, re-enables it in its finally block.
            Enabled = false;
            BeginInvoke(new MethodInvoker(this.setGeneListBox));
        }


        /// <summary>
        /// Recolours cached items and creates missing ones, then fills AllGenesBox only when it is
        /// empty, which after a Headers change means adding all items once. Requires that the
        /// selection answer for every header index.
        /// </summary>
        protected void pageIt()
        {
            int numGenes = headers.Length;
            AllGenesBox.BeginUpdate();
            Selection selection = CurrentSelection;

            for (int i = 0; i < numGenes; i++)
            {
                    ListViewItem item;

                    if (allGeneArray[i] != null)
                    {
                        item = allGeneArray[i];
                        if (selection[i])
                        {
                            item.BackColor = Color.AliceBlue;
                        }
                        else
                        {
                            item.BackColor = Color.LightGray;
                        }
                    }
                    else
                    {
                        item = new ListViewItem(headers[i]);
                        item.Tag = i;
                        if (selection[i])
                        {
                            item.BackColor = Color.AliceBlue;
                        }
                        else
                        {
                            item.BackColor = Color.LightGray;
                        }
                        allGeneArray[i] = item;
                    }
            }

            if (AllGenesBox.Items.Count == 0) AllGenesBox.Items.AddRange(allGeneArray);

            AllGenesBox.EndUpdate();
        }

        protected void setGeneListBox()
        {
            try
            {
                statusLabel.Text = "Loading gene data (this will take a few minutes)";
                Selection selection = CurrentSelection;

                // Returns early for the selection already shown; the finally block still
                // re-enables the control, and the status text stays at the loading message.
                if (selection.Equals(lastSelection)) return;

                currentGeneListBox.BeginUpdate();
                currentGeneListBox.Visible = false;
                int items = currentGeneListBox.Items.Count;
                // Removes from the end, so no remaining item shifts index during the loop.
                for (; items > 0; items--) currentGeneListBox.Items.RemoveAt(items - 1);
                currentGeneListBox.Visible = true;
                currentGeneListBox.EndUpdate();
                currentGeneListBox.BeginUpdate();

                pageIt();

                // Sized by NoSelected, so for bits [T,F,T] the array has 2 slots, filled with the
                // items for headers 0 and 2.
                ListViewItem[] currentGeneArray = new ListViewItem[selection.NoSelected];

                for(int count=0,i=0;i<selection.Length;i++)
                {
                    if (selection[i])
                    {
                        // A clone is needed because a ListViewItem can belong to only one
                        // ListView, and the original stays in AllGenesBox.
                        currentGeneArray[count++] = (ListViewItem)allGeneArray[i].Clone();
                    }
                }

                currentGeneListBox.Items.AddRange(currentGeneArray);
                statusLabel.Text = "Loaded gene data";
                currentGeneListBox.EndUpdate();

                lastSelection = selection;
            }
            catch (Exception e)
            {
               // Errors are only written to the console, so the right-hand list may be left partly
               // filled.
               Console.WriteLine(e);
            }
            finally
            {
                Enabled = true;
            }
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.currentGeneListBox = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.openFileButton = new System.Windows.Forms.Button();
            this.SelectionMenuButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.createButton = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.AllGenesBox = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.statusLabel = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.currentGeneListBox});
            this.groupBox1.Location = new System.Drawing.Point(288, 136);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(168, 312);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Current Selection";
            // 
            // currentGeneListBox
            // 
            this.currentGeneListBox.BackColor = System.Drawing.Color.AliceBlue;
            this.currentGeneListBox.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3});
            this.currentGeneListBox.FullRowSelect = true;
            this.currentGeneListBox.GridLines = true;
            this.currentGeneListBox.Location = new System.Drawing.Point(16, 24);
            this.currentGeneListBox.Name = "currentGeneListBox";
            this.currentGeneListBox.Size = new System.Drawing.Size(144, 280);
            this.currentGeneListBox.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.currentGeneListBox.TabIndex = 0;
            this.currentGeneListBox.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Name";
            this.columnHeader3.Width = 120;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.openFileButton,
            this.SelectionMenuButton,
            this.label1,
            this.createButton});
            this.groupBox2.Location = new System.Drawing.Point(16, 24);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(432, 96);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Edit Gene List";
            // 
            // openFileButton
            // 
            this.openFileButton.Location = new System.Drawing.Point(336, 56);
            this.openFileButton.Name = "openFileButton";
            this.openFileButton.Size = new System.Drawing.Size(80, 23);
            this.openFileButton.TabIndex = 5;
            this.openFileButton.Text = "From File...";
            this.openFileButton.Click += new System.EventHandler(this.openFileButton_Click);
            // 
            // SelectionMenuButton
            // 
            this.SelectionMenuButton.Location = new System.Drawing.Point(48, 56);
            this.SelectionMenuButton.Name = "SelectionMenuButton";
            this.SelectionMenuButton.Size = new System.Drawing.Size(120, 23);
            this.SelectionMenuButton.TabIndex = 4;
            this.SelectionMenuButton.Text = "Selection";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(48, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 23);
            this.label1.TabIndex = 3;
            this.label1.Text = "Available Selections:";
            // 
            // createButton
            // 
            this.createButton.Location = new System.Drawing.Point(232, 56);
            this.createButton.Name = "createButton";
            this.createButton.TabIndex = 0;
            this.createButton.Text = "Create...";
            this.createButton.Click += new System.EventHandler(this.createButton_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.AllGenesBox});
            this.groupBox3.Location = new System.Drawing.Point(8, 136);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(184, 312);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "All Genes";
            // 
            // AllGenesBox
            // 
            this.AllGenesBox.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.AllGenesBox.FullRowSelect = true;
            this.AllGenesBox.GridLines = true;
            this.AllGenesBox.Location = new System.Drawing.Point(16, 24);
            this.AllGenesBox.Name = "AllGenesBox";
            this.AllGenesBox.Size = new System.Drawing.Size(160, 280);
            this.AllGenesBox.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.AllGenesBox.TabIndex = 0;
            this.AllGenesBox.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 120;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(200, 232);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(80, 23);
            this.button3.TabIndex = 3;
            this.button3.Text = "Add ->";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(200, 272);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(80, 23);
            this.button4.TabIndex = 4;
            this.button4.Text = "<-Remove";
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // statusLabel
            // 
            this.statusLabel.Location = new System.Drawing.Point(16, 456);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(416, 16);
            this.statusLabel.TabIndex = 5;
            // 
            // CurrentGeneListControl
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.statusLabel,
            this.button4,
            this.button3,
            this.groupBox3,
            this.groupBox2,
            this.groupBox1});
            this.Name = "CurrentGeneListControl";
            this.Size = new System.Drawing.Size(464, 480);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Each selected item's Tag gives its header index; genes already in the selection are
        /// skipped, and the selection table is notified once per gene added.
        /// </summary>
        private void button3_Click(object sender, System.EventArgs e)
        {
            if (AllGenesBox.SelectedItems.Count == 0) return;
            
			for (int i = 0; i < AllGenesBox.SelectedItems.Count; i++)
			{
				int index = (int) AllGenesBox.SelectedItems[i].Tag;
				if (!(lastSelection[index]))
				{
					lastSelection[index] = true;
                    AllGenesBox.SelectedItems[i].BackColor=Color.AliceBlue;
                    ListViewItem item;
                    item = currentGeneListBox.Items.Add(Headers[index]);
					item.Tag = index;
					CommandObjectManager.getHandle().getSelectionTable().modifySelection(CurrentSelection.Name);
				}
            }
        }

        private void button4_Click(object sender, System.EventArgs e)
        {
            if (currentGeneListBox.SelectedItems.Count == 0) return;
            
			ListView.SelectedListViewItemCollection c = currentGeneListBox.SelectedItems;
			// The selected items are copied first because removing items from the list changes
			// SelectedItems during the loop.
			ListViewItem[] items = new ListViewItem[c.Count];
			int i=0;
			for (; i < items.Length; i++)
				items[i] = c[i];
			
			for (i=0; i < items.Length; i++)
			{
				int index = (int) items[i].Tag;
				if (lastSelection[index])
				{
					lastSelection[index] = false;
                    // Recolours the cached item in AllGenesBox; the item removed on the right is a
                    // separate object.
                    ListViewItem item = allGeneArray[index];
                    item.BackColor=Color.LightGray;
					currentGeneListBox.Items.Remove(items[i]);
					CommandObjectManager.getHandle().getSelectionTable().modifySelection(CurrentSelection.Name);
				}
            }
        }

        /// <summary>
        /// Names the selection and registers it. Returns true on OK and also on cancel, in which
        /// case sel is dropped; it returns false only when an exception occurs.
        /// </summary>
        public bool addSelection(Selection sel)
        {
            try
            {
                RenameSelectionDialog rsd = new RenameSelectionDialog();
                rsd.SelectionName = "<enter selection name>";

                if (rsd.ShowDialog() == DialogResult.OK)
                {
                    string name = rsd.SelectionName;
                    sel.Name = name;
                    sel.DisplayName = name;
                    CommandObjectManager.getHandle().getSelectionTable().addSelection(sel);
                    return true;
				}
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void openFileButton_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = "Text file (*.txt)|*.txt| All files (*.*)|*.*";
            fd.FilterIndex = 1;
            fd.Multiselect = false;

            if (fd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    System.IO.FileInfo selFile = new System.IO.FileInfo(fd.FileName);

                    if (selFile.Exists)
                    {
                        // Exceptions from reading the file or adding the selection are caught
                        // below and written to the console.
                        addSelection(readSelection(fd.FileName, Headers));
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }

        /// <summary>
        /// Builds a selection from a text file of gene names. Reading stops at the first empty line
        /// or at end of file. Each line is split on tabs; if that yields a single field it is split
        /// on commas, then on spaces. Trimmed names go into a set, and each header found in it by
        /// exact, case-sensitive match has its bit set; names that are not headers are ignored. For
        /// example, "geneA, geneB" has no tab, so it splits on the comma into "geneA" and " geneB",
        /// which become geneA and geneB after trimming.
        /// </summary>
        public static Selection readSelection(string fileName, string[] Headers)
        {
                        System.IO.StreamReader sr = System.IO.File.OpenText(fileName);
                        bool keepGoing = true;
                        Hashtable table = new Hashtable();
                        string s;

                        while (keepGoing)
                        {
                            s = sr.ReadLine();
                            // A line holding only spaces is not empty, so reading goes on past it.
                            if ((s == "") || (s == null))
                                keepGoing = false;
                            else
                            {
                                String[] names = s.Split('\t');
                                if (names.Length == 1)
                                {
                                    names = s.Split(',');
                                }
                                if (names.Length == 1)
                                {
                                    names = s.Split(' ');
                                }
                                foreach (String name in names)
                                {
                                    String trimmedName = name.Trim();
                                    if (!table.ContainsKey(trimmedName)) table.Add(trimmedName, null);
                                }
                            }
                        }
                        Selection sel = new Selection(Headers.Length, false);

                        for (int n = 0; n < Headers.Length; n++)
                        {
                            if (table.ContainsKey(Headers[n]))
                            {
                                sel[n] = true;
                            }
                        }
                        return sel;
        }

        private void createButton_Click(object sender, System.EventArgs e)
        {
            RenameSelectionDialog rsd = new RenameSelectionDialog();
            rsd.SelectionName = "<enter selection name>";

            if (rsd.ShowDialog() == DialogResult.OK)
            {
                string name = rsd.SelectionName;
                // The new selection is sized to the current header count.
                Selection sel = new Selection(headers.Length);
                sel.Name=name;
                sel.DisplayName = name;
                CommandObjectManager.getHandle().getSelectionTable().addSelection(sel);
            }

        }
	}
}
