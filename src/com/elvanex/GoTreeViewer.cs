using System;
using System.Collections;
using System.Windows.Forms;
using org.welvano.ontology.model;

namespace com.elvanex{
	/// <summary>
	/// A tree of the ontology terms below Graph, each labelled with the number of genes ConceptGeneTable holds for
	/// its accession; a term's children are filled in when it is first opened. CurrentNode is the chosen accession.
	/// </summary>
	public class GoTreeViewer : TreeView
	{
		public Hashtable ConceptGeneTable;
		public event EventHandler nodeSelection;
		protected Concept graph;

		public Concept Graph {
			get { return graph; }
			set {
				graph = value;
				Nodes.Clear();
				if(graph != null) Nodes.Add(makeNode(graph));
			}
		}

		public string CurrentNode;

		protected TreeNode makeNode(Concept con) {
			string[] genes = ConceptGeneTable == null ? null : (string[])ConceptGeneTable[con.Acc];
			TreeNode node = new TreeNode(con.Name + " (" + (genes == null ? 0 : genes.Length) + ")");
			node.Tag = con;
			if(con.Relations != null)
				foreach(Relation rel in con.Relations)
					if(rel.fromConcept == con && rel.toConcept != null) {
						node.Nodes.Add("");
						break;
					}
			return node;
		}

		protected override void OnBeforeExpand(TreeViewCancelEventArgs e) {
			TreeNode node = e.Node;
			if(node.Nodes.Count == 1 && node.Nodes[0].Tag == null) {
				node.Nodes.Clear();
				Concept con = (Concept)node.Tag;
				foreach(Relation rel in con.Relations)
					if(rel.fromConcept == con && rel.toConcept != null) node.Nodes.Add(makeNode(rel.toConcept));
			}
			base.OnBeforeExpand(e);
		}

		protected override void OnAfterSelect(TreeViewEventArgs e) {
			base.OnAfterSelect(e);
			CurrentNode = ((Concept)e.Node.Tag).Acc;
			if(nodeSelection != null) nodeSelection(this, EventArgs.Empty);
		}
	}
}
