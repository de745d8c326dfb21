/*
 * Searches all concepts of a concept model for text and lists the matches, with the scan on a
 * separate thread. The search button copies the checkbox and text values into fields, disables
 * itself and starts search, which reads only those fields and sends every UI change through
 * Invoke. Matches are ranked, sorted and shown in resultListView with each Concept in the item's
 * Tag; selecting one passes it to the selection model. Reset sets abortThread, which the running
 * search checks after each concept and before each final step.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using org.welvano.ontology.XMLModelLoader;
using org.welvano.ontology.model;
using org.welvano.ontology;

namespace org.welvano.ontology.widget
{
 /// <summary>
 /// Summary description for SearchForConceptsDialog.
 /// </summary>
 public class SearchForConceptsDialog : System.Windows.Forms.Form
 {
  private System.Windows.Forms.TextBox textBox1;
  private System.Windows.Forms.GroupBox groupBox1;
  private System.Windows.Forms.GroupBox groupBox2;
  private System.Windows.Forms.ColumnHeader columnHeader1;
  private ArrayList resultList;
  private ArrayList scoreList;
  private System.Windows.Forms.Button searchButton;
  public ConceptModel conceptModel;
  public GraphSelectionModel selectionModel;
  private System.Windows.Forms.ListView resultListView;
  private System.Windows.Forms.CheckBox conceptNameBox;
  private System.Windows.Forms.CheckBox conceptDefinitionBox;

  /// <summary>
  /// Required designer variable.
  /// </summary>
  private System.ComponentModel.Container components = null;

  			public void Reset()
			{
				// A running search sees the flag at its next check and stops; the button is also
				// enabled here so a new search can start at once.
				abortThread=true;
        textBox1.Text="";
			  searchButton.Enabled=true;
        return;
			}

  public SearchForConceptsDialog()
  {
   InitializeComponent();
   return;
  }


  private Color evenColor=Color.AliceBlue;
  private Color oddColor=Color.LightGray;
  protected bool abortThread=false;
  // Read from the controls on the UI thread before the search thread starts.
  private bool searchNames;
  private bool searchDefinitions;
  private string searchText;
  private delegate void ConceptsHandler(Concept[] res);

  /// <summary>
  /// Each exit re-enables the button through Invoke, since this runs off the UI thread; no model,
  /// no ticked box or an empty query ends with an empty list.
  /// </summary>
  protected void search()
  {
   this.Invoke(new MethodInvoker(resultListView.Items.Clear));
   bool nameCompare=searchNames;
   bool definitionCompare=searchDefinitions;
   if(abortThread || conceptModel==null)
   {
    this.Invoke(new MethodInvoker(enableSearchButton));
    return;
   }
   if(nameCompare==false && definitionCompare==false)
   {
    this.Invoke(new MethodInvoker(enableSearchButton));
    return;
   }
   string query=searchText.ToLower();
   if(query.Length==0)
   {
    this.Invoke(new MethodInvoker(enableSearchButton));
    return;
   }
   resultList=new System.Collections.ArrayList();
   scoreList=new System.Collections.ArrayList();
   // Each concept gets one rank, the best it meets: 1 for an exact name, 2 for a name prefix, 3
   // for a name substring, 4 for a definition substring, all in lower case. Example: query cell
   // ranks a concept named Cell 1 and one named Nerve cell 3.
   for(int i=0;i<conceptModel.MetaInformation.AllConcepts.Length;i++)
   {
    Concept c=conceptModel.MetaInformation.AllConcepts[i];
    if(nameCompare==true && query.Equals(c.Name.ToLower()))
    {
     resultList.Add(c);
     scoreList.Add(1);
    }
    else if(nameCompare==true && c.Name.ToLower().StartsWith(query))
    {
     resultList.Add(c);
     scoreList.Add(2);
    }
    else if(nameCompare==true && c.Name.ToLower().IndexOf(query)!=-1)
    {
     resultList.Add(c);
     scoreList.Add(3);
    }
    else if(definitionCompare && c.Definition!=null && c.Definition.ToLower().IndexOf(query)!=-1)
    {
     resultList.Add(c);
     scoreList.Add(4);
    }
    if(abortThread)
    {
     this.Invoke(new MethodInvoker(enableSearchButton));
     return;
    }
   }
   Concept[] res=new Concept[resultList.Count];
   Array.Copy(resultList.ToArray(),0,res,0,res.Length);
   int[] r1=new int[scoreList.Count];
   Array.Copy(scoreList.ToArray(),0,r1,0,r1.Length);
   if(abortThread)
   {
    this.Invoke(new MethodInvoker(enableSearchButton));
    return;
   }
   // Sorts the ranks and reorders the concepts with them, so lower ranks come first; Array.Sort is
   // not stable, so order within a rank is not kept.
   Array.Sort(r1,res);
   if(abortThread)
   {
    this.Invoke(new MethodInvoker(enableSearchButton));
    return;
   }
   // An abort after this point no longer stops the results from showing.
   this.Invoke(new ConceptsHandler(showResults),new object[]{res});
  }

  private void enableSearchButton()
  {
   searchButton.Enabled=true;
  }

  /// <summary>
  /// Fills resultListView with the sorted results; runs on the UI thread.
  /// </summary>
  private void showResults(Concept[] res)
  {
		 resultListView.BeginUpdate();
   // Rows alternate between the two colors; this local flag hides the evenColor field inside the
   // method.
   bool evenColor=true;
   for(int i=0;i<res.Length;i++)
   {
    ListViewItem item=resultListView.Items.Add(res[i].Name);
    item.Tag=res[i];
    if(evenColor) item.BackColor=this.evenColor;
    else item.BackColor=this.oddColor;
    evenColor=!evenColor;
   }
   resultListView.EndUpdate();
   searchButton.Enabled=true;
  }

  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  protected override void Dispose( bool disposing )
  {
   if( disposing )
   {
    if (components != null)
     components.Dispose();
   }
   base.Dispose( disposing );
  }

  /// <summary>
  /// Required method for Designer support - do not modify
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
   this.textBox1 = new System.Windows.Forms.TextBox();
   this.conceptNameBox = new System.Windows.Forms.CheckBox();
   this.conceptDefinitionBox = new System.Windows.Forms.CheckBox();
   this.groupBox1 = new System.Windows.Forms.GroupBox();
   this.searchButton = new System.Windows.Forms.Button();
   this.groupBox2 = new System.Windows.Forms.GroupBox();
   this.resultListView = new System.Windows.Forms.ListView();
   this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
   this.groupBox1.SuspendLayout();
   this.groupBox2.SuspendLayout();
   this.SuspendLayout();
   //
   // textBox1
   //
   this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
   this.textBox1.Location = new System.Drawing.Point(8, 16);
   this.textBox1.Name = "textBox1";
   this.textBox1.Size = new System.Drawing.Size(144, 20);
   this.textBox1.TabIndex = 0;
   this.textBox1.Text = "";
   //
   // conceptNameBox
   //
   this.conceptNameBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
   this.conceptNameBox.Checked = true;
   this.conceptNameBox.CheckState = System.Windows.Forms.CheckState.Checked;
   this.conceptNameBox.Location = new System.Drawing.Point(16, 48);
   this.conceptNameBox.Name = "conceptNameBox";
   this.conceptNameBox.Size = new System.Drawing.Size(136, 24);
   this.conceptNameBox.TabIndex = 1;
   this.conceptNameBox.Text = "Concept names";
   //
   // conceptDefinitionBox
   //
   this.conceptDefinitionBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
   this.conceptDefinitionBox.Checked = true;
   this.conceptDefinitionBox.CheckState = System.Windows.Forms.CheckState.Checked;
   this.conceptDefinitionBox.Location = new System.Drawing.Point(16, 80);
   this.conceptDefinitionBox.Name = "conceptDefinitionBox";
   this.conceptDefinitionBox.Size = new System.Drawing.Size(136, 24);
   this.conceptDefinitionBox.TabIndex = 2;
   this.conceptDefinitionBox.Text = "Concept Definitions";
   //
   // groupBox1
   //
   this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
   this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {this.searchButton,
                                                                           this.textBox1,
                                                                           this.conceptDefinitionBox,
                                                                           this.conceptNameBox});
   this.groupBox1.Location = new System.Drawing.Point(8, 16);
   this.groupBox1.Name = "groupBox1";
   this.groupBox1.Size = new System.Drawing.Size(160, 152);
   this.groupBox1.TabIndex = 4;
   this.groupBox1.TabStop = false;
   this.groupBox1.Text = "Enter Search Details";
   //
   // searchButton
   //
   this.searchButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
   this.searchButton.Location = new System.Drawing.Point(64, 112);
   this.searchButton.Name = "searchButton";
   this.searchButton.Size = new System.Drawing.Size(80, 24);
   this.searchButton.TabIndex = 4;
   this.searchButton.Text = "Search";
   this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
   //
   // groupBox2
   //
   this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
   this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {this.resultListView});
   this.groupBox2.Location = new System.Drawing.Point(8, 176);
   this.groupBox2.Name = "groupBox2";
   this.groupBox2.Size = new System.Drawing.Size(160, 344);
   this.groupBox2.TabIndex = 5;
   this.groupBox2.TabStop = false;
   this.groupBox2.Text = "Results";
   //
   // resultListView
   //
   this.resultListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
   this.resultListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.columnHeader1});
   this.resultListView.FullRowSelect = true;
   this.resultListView.GridLines = true;
   this.resultListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
   this.resultListView.HideSelection = false;
   this.resultListView.Location = new System.Drawing.Point(8, 24);
   this.resultListView.MultiSelect = false;
   this.resultListView.Name = "resultListView";
   this.resultListView.Size = new System.Drawing.Size(144, 304);
   this.resultListView.TabIndex = 0;
   this.resultListView.View = System.Windows.Forms.View.Details;
   this.resultListView.SelectedIndexChanged += new System.EventHandler(this.resultListView_SelectedIndexChanged);
   //
   // columnHeader1
   //
   this.columnHeader1.Text = "Name";
   this.columnHeader1.Width = 120;
   //
   // SearchForConceptsDialog
   //
   this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
   this.ClientSize = new System.Drawing.Size(176, 526);
   this.Controls.AddRange(new System.Windows.Forms.Control[] {this.groupBox2,
                                                                   this.groupBox1});
   this.MaximizeBox = false;
   this.Name = "SearchForConceptsDialog";
   this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
   this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
   this.Text = "Find";
   this.groupBox1.ResumeLayout(false);
   this.groupBox2.ResumeLayout(false);
   this.ResumeLayout(false);
  }

  private void searchButton_Click(object sender, System.EventArgs e)
  {
   // The control values are read here on the UI thread; the button stays disabled until search or
   // Reset enables it.
   searchButton.Enabled=false;
   abortThread=false;
   searchNames=conceptNameBox.Checked;
   searchDefinitions=conceptDefinitionBox.Checked;
   searchText=textBox1.Text;
   System.Threading.ThreadStart ts=new System.Threading.ThreadStart(this.search);
   System.Threading.Thread t=new System.Threading.Thread(ts);
   t.Start();
  }

  private void resultListView_SelectedIndexChanged(object sender, System.EventArgs e)
  {
   // Tag holds the Concept stored by showResults; a change to an empty selection is ignored.
   if(resultListView.SelectedItems.Count==0) return;
   ListViewItem item=resultListView.SelectedItems[0];
   Concept cc=(Concept) item.Tag;
   if(selectionModel!=null)	selectionModel.setSelection(cc);
  }
 }
}
