/*
 * Shows the collections held by a ProbModelCache as a two-level tree with check boxes. Each root
 * node is tagged with one collection and shows its template's display string, and each child node
 * is tagged with one result of that collection. setProbCache subscribes to the cache's change
 * event, and every change runs updateTree, which hands the rebuild to the control's thread when
 * needed. The rebuild is done by updateTreeInvoke, which matches the nodes to the cache's current
 * array. Selecting a node sets selectedCollection and selectedResult and raises selectionChanged.
 * AllItems controls whether child result nodes are added and returned.
 */
namespace com.elvanex.widget
{
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using com.elvanex.stats;

public class EMCollectionVisualiser : System.Windows.Forms.UserControl
{
	private System.Windows.Forms.TreeView treeView;

	/// <summary>
	/// Raised by fireEvent, with this control as sender, after each selection change that
	/// afterTreeSelection handles, including a change to no selection.
	/// </summary>
	public EventHandler selectionChanged;
	/// <summary>
	/// Kept in a field so that setProbCache and Dispose can remove the same delegate instance they
	/// added.
	/// </summary>
	protected EventHandler cacheChangedHandler;
	protected com.elvanex.model.ProbModelCache probCache;
	protected com.elvanex.widget.prob.EMModelCollection selectedCollection;
	protected EMModelResult selectedResult;

	public bool Checked
	{
		get { return this.treeView.CheckBoxes; }
		set { this.treeView.CheckBoxes = value; }
	}
	/// <summary> 
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null;
	private System.Windows.Forms.Label label1;
	/// <summary>
	/// When false, updateTreeInvoke adds no new child nodes and getCheckedModelsForCollection
	/// returns an empty array. Existing children are still relabelled or removed.
	/// </summary>
	public bool AllItems = true;
	
	public EMCollectionVisualiser()
	{
	
		InitializeComponent();
		
		this.cacheChangedHandler = new EventHandler(this.cacheChanged);
		
		this.treeView.AfterSelect += new TreeViewEventHandler(this.afterTreeSelection);
	}

	/// <summary>
	/// Only the root level is scanned, so checked child result nodes are not included here.
	/// </summary>
	public com.elvanex.widget.prob.EMModelCollection[] getCheckedCollections()
	{
		ArrayList al = new ArrayList();
		
		foreach(TreeNode tn in this.treeView.Nodes)
		{
			if(tn.Checked)
				al.Add(tn.Tag);;
		}
		
		com.elvanex.widget.prob.EMModelCollection[] arr = new com.elvanex.widget.prob.EMModelCollection[al.Count];
		Array.Copy(al.ToArray(), arr, arr.Length);
		
		return arr;
	}
	
	/// <summary>
	/// Scans children of the first root whose Tag equals emc. If no root matches, the result is an
	/// empty array.
	/// </summary>
	public EMModelResult[] getCheckedModelsForCollection(com.elvanex.widget.prob.EMModelCollection emc)
	{
	
		if (AllItems) {
			ArrayList al = new ArrayList();
			
			foreach(TreeNode tn in this.treeView.Nodes)
			{
				if(tn.Tag.Equals(emc))
				{
						
					foreach(TreeNode ntn in tn.Nodes)
					{
						if(ntn.Checked)
						{
							al.Add(ntn.Tag);
						}
					}
					
					break;
				}
			}
			
			EMModelResult[] arr = new EMModelResult[al.Count];
			Array.Copy(al.ToArray(), arr, arr.Length);
			
			return arr;
		}
		else {
			return new EMModelResult[0];
		}
	}
	

	
	public com.elvanex.widget.prob.EMModelCollection getSelectedCollection()
	{
		return selectedCollection;
	}
	
	public EMModelResult getSelectedResult()
	{
		return selectedResult;
	}
	
	/// <summary>
	/// A root selection reports the collection's template as the selected result. A child selection
	/// takes its collection from the parent's Tag. A node with any other Tag type changes nothing
	/// and raises no event.
	/// </summary>
	protected void afterTreeSelection(object sender, TreeViewEventArgs args)
	{
		object selectedModel = null;
		TreeNode selectedNode = null;
		
		if(this.treeView.SelectedNode != null)
		{
			selectedNode = this.treeView.SelectedNode;
			selectedModel = selectedNode.Tag;

		}

		if(selectedModel is com.elvanex.widget.prob.EMModelCollection)
		{
			com.elvanex.widget.prob.EMModelCollection emc = (com.elvanex.widget.prob.EMModelCollection)selectedModel;
			this.selectedCollection = emc;
			this.selectedResult = emc.template;
			fireEvent();
		}
		else if(selectedModel is EMModelResult)
		{
			EMModelResult emr = (EMModelResult)selectedModel;
			this.selectedResult = emr;
			
			// Children are only ever added one level below a root, so the parent's Tag is a
			// collection.
			TreeNode parent = selectedNode.Parent;
			this.selectedCollection = (com.elvanex.widget.prob.EMModelCollection)parent.Tag;
			fireEvent();
		}
		else if(selectedModel == null)
		{
			this.selectedCollection = null;
			this.selectedResult = null;
			fireEvent();
		}
	}
	
	protected void fireEvent()
	{
		if(this.selectionChanged != null)
		{
			this.selectionChanged(this, EventArgs.Empty);
		}
	}
	
	protected void cacheChanged(object sender, EventArgs args)
	{
		updateTree();
	}
	
	/// <summary>
	/// Unsubscribing first keeps an earlier cache from still triggering rebuilds after the cache is
	/// swapped.
	/// </summary>
	public void setProbCache(com.elvanex.model.ProbModelCache pmc)
	{
		if (this.probCache != null) this.probCache.cacheChanged -= this.cacheChangedHandler;
		this.probCache = pmc;
		this.probCache.cacheChanged += this.cacheChangedHandler;
		updateTreeInvoke();
	}
	
	/// <summary>
	/// Cache events may come from another thread, so the rebuild is posted with BeginInvoke when
	/// InvokeRequired is true. Any exception is only written to the console.
	/// </summary>
	protected void updateTree()
	{
		if (this.probCache == null) return;
		if (this.treeView == null) return;
		try
		{
			if(this.InvokeRequired)
			{

				this.BeginInvoke(new updateTreeDelegate(this.updateTreeInvoke));
			}
			else
			{
				if(this.Handle == System.IntPtr.Zero)
					this.CreateHandle();
				
				updateTreeInvoke();
			}
		}catch(Exception e)
		{
			Console.WriteLine(e);
		}
	}
	
	/// <summary>
	/// Linear search by Equals that returns null when no root matches.
	/// </summary>
	protected TreeNode getTreeNode(com.elvanex.widget.prob.EMModelCollection col)
	{
		foreach(TreeNode tn in this.treeView.Nodes)
		{
			if(tn.Tag.Equals(col))
				return tn;
		}
		
		return null;
	}
	
	protected delegate void updateTreeDelegate();
	
	/// <summary>
	/// Example: the tree has roots A and B and the cache holds B and C. Step 1 removes A, step 2
	/// refreshes B's label and children, and step 3 adds C with its results.
	/// </summary>
	protected void updateTreeInvoke()
	{
		if(this.Handle == System.IntPtr.Zero)
			this.CreateHandle();

		this.treeView.BeginUpdate();
		
		com.elvanex.widget.prob.EMModelCollection[] emc = this.probCache.getArray();
		
		ArrayList toRemove = new ArrayList();
		
		//Step 1. Go through the existing tree and remove any items
		//       that are no longer valid.
		if(emc != null && emc.Length > 0)
		{
			foreach(TreeNode tn in this.treeView.Nodes)
			{
				bool xfound = false;
				
				for(int c =0; c < emc.Length; c++)
				{
					com.elvanex.widget.prob.EMModelCollection emC = emc[c];
					if(tn.Tag.Equals(emC))
					{
						xfound = true;
						break;
					}
				}
				if(!xfound)
					toRemove.Add(tn);
			}
		}
		else
		{
			foreach(TreeNode tn in this.treeView.Nodes)
			{
				toRemove.Add(tn);
			}
		}
		
		//Remove the nodes that are no longer valid
		foreach(TreeNode tn in toRemove)
		{
			this.treeView.Nodes.Remove(tn);
		}
		
		//Step 2 - go through each collection and modify as needed
		if(emc != null && emc.Length > 0)
		{
			for(int ct = 0; ct < emc.Length; ct++)
			{
				com.elvanex.widget.prob.EMModelCollection emcTmp = emc[ct];
				TreeNode tmpEMC = getTreeNode(emcTmp);

				if(tmpEMC != null)
				{
					tmpEMC.Text = emcTmp.template.DisplayString;
					
						EMModelResult[] results = emcTmp.getResults();
						// addedResults[i] marks a result that already has a child node. Example:
						// results r1, r2, r3 and children r1, r4 give r4 removed and r2, r3 added.
						bool[] addedResults = new bool[results.Length];
						ArrayList toRemove2 = new ArrayList();
					
						foreach(TreeNode tn in tmpEMC.Nodes)
						{
							bool found = false;
							for(int cc = 0; cc < results.Length; cc++)
							{
								if(tn.Tag.Equals(results[cc]))
								{
									found = true;
									addedResults[cc] = true;
									tn.Text = results[cc].DisplayString;
								}
							}
							if(!found)
								toRemove2.Add(tn);
						}
					
						foreach(TreeNode tn in toRemove2)
						{
							tmpEMC.Nodes.Remove(tn);
						}
					
						for(int cc = 0; cc < addedResults.Length; cc++)
						{
							if(this.AllItems && !addedResults[cc])
							{
								TreeNode tnm = tmpEMC.Nodes.Add(results[cc].DisplayString);
								tnm.Tag = results[cc];
							}
						}
				}
			}
		}
		
		//Step 3 - add any children needed
		if(emc != null && emc.Length > 0)
		{
			for(int ct = 0; ct < emc.Length; ct++)
			{
				com.elvanex.widget.prob.EMModelCollection emcTmp = emc[ct];
				
				if(this.getTreeNode(emcTmp) == null)
				{
					TreeNode tn = this.treeView.Nodes.Add(emcTmp.template.DisplayString);
					tn.Tag = emcTmp;
					
					if (this.AllItems) {
						EMModelResult[] results = emcTmp.getResults();
						
						foreach(EMModelResult emr in results)
						{
							TreeNode tmpX = tn.Nodes.Add(emr.DisplayString);
							tmpX.Tag = emr;
						}
					}
				}
			}
		}

		
		// Selecting the first root raises AfterSelect. With an empty tree, afterTreeSelection is
		// called directly so the selection is cleared and selectionChanged fires even if no
		// AfterSelect event occurs.
		if(this.treeView.Nodes.Count >0)
			this.treeView.SelectedNode = this.treeView.Nodes[0];
		else
		{
			this.treeView.SelectedNode = null;
			this.afterTreeSelection(this, new TreeViewEventArgs(null));
		}
			
		// Matches BeginUpdate above so the tree repaints once after all the changes.
		this.treeView.EndUpdate();
	}
	
	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		// Removing the handler here stops the cache's event from keeping a reference to this
		// control and calling into it after disposal.
		if (this.probCache != null) this.probCache.cacheChanged -= this.cacheChangedHandler;
		if( disposing )
		{
			if(components != null)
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
		this.treeView = new System.Windows.Forms.TreeView();
		this.label1 = new System.Windows.Forms.Label();
		this.SuspendLayout();
		// 
		// treeView
		// 
		this.treeView.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right;
		this.treeView.CheckBoxes = true;
		this.treeView.FullRowSelect = true;
		this.treeView.HideSelection = false;
		this.treeView.ImageIndex = -1;
		this.treeView.Location = new System.Drawing.Point(0, 16);
		this.treeView.Name = "treeView";
		this.treeView.SelectedImageIndex = -1;
		this.treeView.Size = new System.Drawing.Size(384, 304);
		this.treeView.TabIndex = 0;
		// 
		// label1
		// 
		this.label1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right);
		this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(384, 16);
		this.label1.TabIndex = 1;
		this.label1.Text = "Models";
		// 
		// EMCollectionVisualiser
		// 
		this.AutoScroll = true;
		this.Controls.AddRange(new System.Windows.Forms.Control[] {
																	  this.label1,
																	  this.treeView});
		this.Name = "EMCollectionVisualiser";
		this.Size = new System.Drawing.Size(384, 296);
		this.ResumeLayout(false);

	}
	#endregion
}

}
