/*
 * Shows an array of assay records as a tree and reports which record the selected node belongs to.
 * Setting AssayData rebuilds the tree, with one root per record built by createNodes; a null value
 * just clears it. Every node created is tagged with its owning record, so AssayNumber can map a
 * selection at any depth back to an index in the array. Each root gets up to three groups, for
 * assays, design elements and quantitations, and a group is added only when its array is non-null.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace com.elvanex.widget
{
	/// <summary>
	/// Summary description for MageControl.
	/// </summary>
	public class MageControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TreeView mageTree;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Backing array for AssayData; every tree node is tagged with one of its elements.
		/// </summary>
		protected com.elvanex.mage.BioAssayData[] assayData;
		protected int assayNumber;

		public MageControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		protected TreeNode createNodes(com.elvanex.mage.BioAssayData bad) {
			TreeNode parent = new TreeNode(bad.id);
			parent.Tag = bad;
			TreeNode assay = new TreeNode("BioAssays");
			assay.Tag = bad;
			TreeNode design = new TreeNode("Design Elements");
			design.Tag = bad;
			TreeNode quant = new TreeNode("Quantitations");
			quant.Tag = bad;

			int i;
			if (bad.bioassays != null) {
				parent.Nodes.Add(assay);
				for(i = 0; i < bad.bioassays.Length; i++) {
					TreeNode rel = new TreeNode(bad.bioassays[i].assayref);
					rel.Tag = bad;
					if (bad.bioassays[i].isDerived)
						rel.Text = rel.Text + " (derived)";
					assay.Nodes.Add(rel);
				}
			}

			if (bad.designelements != null) {
				parent.Nodes.Add(design);
				for (i = 0; i < bad.designelements.Length; i++) {
					TreeNode subgroup = null;
					string namestr = "";
					// Types other than Feature, Reporter and Composite leave the name empty, so
					// the subgroup reads only " (n items)".
					if (bad.designelements[i].FeatureType == com.elvanex.mage.FeatureDimension.Types.Feature) {
						namestr = "Feature list";
					} else if (bad.designelements[i].FeatureType == com.elvanex.mage.FeatureDimension.Types.Reporter) {
						namestr = "Clone/Oligo list";
					} else if (bad.designelements[i].FeatureType == com.elvanex.mage.FeatureDimension.Types.Composite) {
						namestr = "Gene list";
					}
					subgroup = new TreeNode();
					subgroup.Tag = bad;
					int subcount = 0;
					if (bad.designelements[i].features != null)
						subcount = bad.designelements[i].features.Length;
					subgroup.Text = namestr + " (" + subcount + " items)";
					design.Nodes.Add(subgroup);
					// A missing or empty feature list still gets a subgroup showing 0 items, but
					// no children.
					if (subcount == 0)
						continue;
					for (int j = 0; j < bad.designelements[i].features.Length; j++) {
						TreeNode desi = new TreeNode(bad.designelements[i].features[j].id);
						desi.Tag = bad;
						subgroup.Nodes.Add(desi);
					}
				}
			}

			if (bad.quantitations != null) {
				parent.Nodes.Add(quant);
				for (i = 0; i < bad.quantitations.Length; i++) {
					TreeNode quants = new TreeNode(bad.quantitations[i].id);
					quants.Tag = bad;
					if (bad.quantitations[i].quantitations != null) {
						// scalarDimensions holds indices into quantitations, and each listed entry
						// is shown by its ToString under the scalar group.
						if (bad.quantitations[i].scalarDimensions.Length != 0) {
							TreeNode scalars = new TreeNode("Scalar/plotable dimensions (" + bad.quantitations[i].scalarDimensions.Length + ")");
							scalars.Tag = bad;
							quants.Nodes.Add(scalars);
							for (int j = 0; j < bad.quantitations[i].scalarDimensions.Length; j++) {
								TreeNode sc = new TreeNode(bad.quantitations[i].quantitations[bad.quantitations[i].scalarDimensions[j]].ToString());
								sc.Tag = bad;
								scalars.Nodes.Add(sc);
							}
						}
						// The nonscalar group lists the remaining indices; e.g. 5 quantitations
						// with scalar indices {0,2} leave {1,3,4}, shown as "Nonscalar dimensions
						// (3)".
						if (bad.quantitations[i].scalarDimensions.Length != bad.quantitations[i].quantitations.Length) {
							ArrayList others = new ArrayList();
							for (int j = 0; j < bad.quantitations[i].quantitations.Length; j++)
								others.Add(j);
							for (int j = 0; j < bad.quantitations[i].scalarDimensions.Length; j++)
								others.Remove(bad.quantitations[i].scalarDimensions[j]);
							TreeNode non = new TreeNode("Nonscalar dimensions (" + others.Count + ")");
							non.Tag = bad;
							quants.Nodes.Add(non);
							for (int j = 0; j < others.Count; j++) {
								TreeNode sc =
									new TreeNode(bad.quantitations[i].quantitations[(int)others[j]].ToString());
								sc.Tag = bad;
								non.Nodes.Add(sc);
							}
						}
					}
					// The quantitation node is added even when it has no dimension children.
					quant.Nodes.Add(quants);
				}
			}
			return parent;
		}

		/// <summary>
		/// Clears, then adds one root per record in array order, so root positions follow assayData
		/// indices.
		/// </summary>
		protected void setUp() {
			mageTree.Nodes.Clear();
			for (int i = 0; i < assayData.Length; i++) {
				TreeNode c = createNodes(assayData[i]);
				mageTree.Nodes.Add(c);
			}
		}

		/// <summary>
		/// Resolves the selected node through its Tag and returns -1 when nothing is selected or no
		/// record matches; because Equals is used, the first equal element wins if the array holds
		/// duplicates.
		/// </summary>
		public int AssayNumber {
			get {
				TreeNode n = mageTree.SelectedNode;
				if (n == null)
					return -1;
				com.elvanex.mage.BioAssayData bad = (com.elvanex.mage.BioAssayData) n.Tag;
				for (int i = 0; i < assayData.Length; i++)
					if (bad.Equals(assayData[i]))
						return i;
				return -1;
			}
		}

		public com.elvanex.mage.BioAssayData[] AssayData {
			get {
				return assayData;
			}
			// A null value clears the tree and skips setUp, which indexes into the array.
			set {
				assayData = value;
				if (assayData == null) {
					mageTree.Nodes.Clear();
					return;
				}
				setUp();
			}
		}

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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.mageTree = new System.Windows.Forms.TreeView();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Anchor = (
				(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.panel1.AutoScroll = true;
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.mageTree});
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(328, 248);
			this.panel1.TabIndex = 0;
			// 
			// mageTree
			// 
			this.mageTree.Anchor = (
				(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.mageTree.ImageIndex = -1;
			this.mageTree.Name = "mageTree";
			this.mageTree.SelectedImageIndex = -1;
			this.mageTree.Size = new System.Drawing.Size(328, 248);
			this.mageTree.TabIndex = 0;
			// 
			// MageControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel1});
			this.Name = "MageControl";
			this.Size = new System.Drawing.Size(328, 256);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
