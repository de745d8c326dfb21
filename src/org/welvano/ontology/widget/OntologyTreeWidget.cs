/*
 * Shows an ontology as a lazily expanded WinForms tree and keeps its selection in step with a
 * shared selection model. The root node stands for the concept model's root concept and has a null
 * Tag. Every other node's Tag is the Relation leading to the concept it shows, and a node not yet
 * expanded holds one placeholder child labelled DUMMYLABEL. Expanding replaces the placeholder
 * with child nodes, and collapsing throws them away again. User selections are pushed to the
 * selection model, while incoming selections go through setRelation, which searches loaded nodes
 * and expands a shortest path from the root when needed. Labels carry scores once a score model is
 * set and are refreshed on each scoreChanged event.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using org.welvano.ontology.model;
using MetaNode = org.welvano.ontology.model.Concept;
using MetaEdge = org.welvano.ontology.model.Relation;

using DialogResult = System.Windows.Forms.DialogResult;

namespace org.welvano.ontology.widget
{
    public class OntologyTreeWidget : UserControl, IOntologyBrowser, IScoreBrowser, IConceptBrowser, ISelectionBrowser
    {
        protected ConceptModel conceptModel;
		/// <summary>
		/// <code>selectionModel</code> contains the models which listens to this class 
		/// changing.
		/// </summary>
		protected GraphSelectionModel selectionModel;
        private TreeView ontologyTree;
        /// <summary>
        /// Placeholder text: a node whose only child has this text is treated as not yet expanded
        /// by addNodes and expandTree, and updateNodeLabels leaves such children unlabelled.
        /// </summary>
        public static string DUMMYLABEL = "DUMMY";
        protected bool replotData;
        /// <summary>
        /// The current location in the meta network
        /// </summary>
        protected org.welvano.ontology.model.Relation currentRelation;
        protected ScoreModel scoreModel;
        /// <summary>
        /// Created once in the constructor so that setScoreModel can detach exactly the same
        /// delegate from a previous score model with -=.
        /// </summary>
        protected ScoreModelEventHandler scoreModelEventHandler;
        
        /// <summary>
        /// Paired with currentRelation; the pair is compared with incoming and outgoing selections
        /// to suppress repeated notifications.
        /// </summary>
        protected MetaNode currentConcept;

		private System.ComponentModel.Container components = null;

		public OntologyTreeWidget()
		{
            replotData = false;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            ontologyTree.BeforeExpand += new TreeViewCancelEventHandler(beforeExpand);
            ontologyTree.AfterCollapse += new TreeViewEventHandler(afterCollapse);
            ontologyTree.AfterSelect += new TreeViewEventHandler(afterSelect);

            scoreModelEventHandler = new ScoreModelEventHandler(scoreConsumer);
          
		}

        protected void afterSelect(object sender, TreeViewEventArgs args)
        {
            // Unknown is the action reported when SelectedNode is assigned in code, as setRelation
            // and setSelected do, so only user selections are forwarded to the selection model.
            if (args.Action == TreeViewAction.Unknown) return; // do not venture
            if (args.Node != ontologyTree.SelectedNode) return; // only the current changed should influnce the selection
            if (selectionModel != null)
            {
                // Selecting the root yields a null relation and therefore a null concept.
                MetaEdge newRelation = (MetaEdge)ontologyTree.SelectedNode.Tag;
                MetaNode newConcept = null;
                if (newRelation != null) newConcept = newRelation.toConcept;
                if ((currentRelation == newRelation) && (currentConcept == newConcept))
                    return; // no change/ do not sent views
                // The state is stored before notifying, so if the selection model passes the same
                // pair back to selectionConsumer, that call returns early.
                currentConcept = newConcept;
                currentRelation = newRelation;                
                selectionModel.setSelection(newRelation, newConcept);
            }

        }

        protected void afterCollapse(object sender, TreeViewEventArgs args)
        {
            if (args.Action == TreeViewAction.Unknown) return; // do not venture
            TreeNode node = args.Node;
            // Children are discarded rather than hidden, so the next expansion rebuilds them
            // through addNodes; the placeholder keeps the expand glyph visible.
            node.Nodes.Clear();
            node.Nodes.Add(DUMMYLABEL);
        }

        protected void setCurrentRelation(TreeNode node)
        {
            // The root node (null Tag) maps to the model's root concept, not to null.
            if (node.Tag == null)
            {
                currentRelation = null;
                currentConcept = conceptModel.Concept;
            }
            else
            {
                currentRelation = (MetaEdge)node.Tag;
                currentConcept = currentRelation.toConcept;
            }
        }

        protected void beforeExpand(object sender,TreeViewCancelEventArgs args)
        {
            if (args.Action == TreeViewAction.Unknown) return; // do not venture 
            TreeNode node = args.Node;
            MetaEdge relation = (MetaEdge) node.Tag;
            MetaNode concept=null;
            if (relation == null) concept = conceptModel.Concept;
            else concept = relation.toConcept;

            // addNodes returns at once unless the node still has only the placeholder, so
            // expanding an already filled node adds nothing twice.
            addNodes(concept.Relations, concept, node);
         
        }
        
	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing && components != null )
			components.Dispose();
		base.Dispose( disposing );
	}

	#region Component Designer generated code
	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
		{
            this.ontologyTree = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // ontologyTree
            // 
            this.ontologyTree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ontologyTree.HideSelection = false;
            this.ontologyTree.ImageIndex = -1;
            this.ontologyTree.Name = "ontologyTree";
            this.ontologyTree.SelectedImageIndex = -1;
            this.ontologyTree.Size = new System.Drawing.Size(300, 400);
            this.ontologyTree.TabIndex = 0;
            // 
            // OntologyTreeWidget
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.ontologyTree});
            this.Name = "OntologyTreeWidget";
            this.Size = new System.Drawing.Size(300, 400);
            this.ResumeLayout(false);

		}
		#endregion

      public  void changeConsumer(ConceptModel con ,GraphChangedEventArgs args)
        {

        }

        /// <summary>
        ///  this methods is called when we want to display a new ontology
        /// </summary>
        /// <param name="cm"></param>
        public void setConceptModel(ConceptModel cm)
        {

            // Detach from the previous model first so only one model feeds this widget.
            if (conceptModel != null)
                conceptModel.removeConsumer(this);
            conceptModel = cm;
            conceptModel.addConsumer(this);
            // Rebuilds the tree from scratch, dropping all expansions and the previous selection.
            setTreeModel();
        }

        public void setSelectionModel(GraphSelectionModel gsm)
        {

            if (selectionModel != null)
                selectionModel.removeConsumer(this);
            selectionModel = gsm;
            selectionModel.addConsumer(this);
        }

        public  void selectionConsumer(GraphSelectionModel gsm, GraphSelectionEventArgs args)
        {
            // An update whose relation and concept both match the current pair is ignored,
            // including the echo of a selection this widget sent itself.
            if ((currentRelation == args.Relation) &&
                (currentConcept == args.Concept))
                return; // do not react to messages already sent (by itself)
            setRelation(args.Relation, args.Concept);
            
        }

        public void setRelation(MetaEdge rel, MetaNode con)
        {
            if (conceptModel == null) // i.e. no ontology in tree
                return;
            if ((currentRelation == rel) && (currentConcept == con)) return;
            currentRelation = rel;
            // BeginUpdate and EndUpdate suppress redrawing while nodes are added and the selection
            // moves.
            ontologyTree.BeginUpdate();
            if (currentRelation == null)// selcted root !!
            {
                // setTreeModel always creates this root node once a concept model is set.
                ontologyTree.SelectedNode = ontologyTree.Nodes[0];
                currentConcept = conceptModel.Concept;
            }
            else
            {
                currentConcept = con;
                if (currentConcept == null)
                    currentConcept = rel.toConcept;
                // first try to select 
                TreeNode tn = ontologyTree.Nodes[0];
                bool useParent = false;
                // When the concept is the relation's source, the node to select is the parent of
                // the node tagged with the relation; e.g. for relation A to B with concept A, the
                // node showing B is found and its parent, showing A, is selected.
                if (currentRelation.fromConcept == currentConcept)
                    useParent = true; // happens when the selected concept is reachable by parentRelations (but not directly

                // The first search only sees nodes already loaded; if it fails, a path is expanded
                // and the search is repeated once.
                if (!setSelected(tn, currentRelation, useParent))
                {
                    // not found -> open a new path into the treeview and try to select 
                    if (expandTree(currentRelation, useParent))
                        setSelected(tn, currentRelation, useParent);
                }
            }
            ontologyTree.EndUpdate();
        }

        protected bool expandTree(MetaEdge relation, bool useParent)
        {
            // end is computed but not used below.
            MetaNode start = conceptModel.Concept;
            MetaNode end = relation.toConcept; 
            ArrayList edges = conceptModel.MetaInformation.findShortestPathByBreadth(start, relation);
            // With no path, false is returned and setRelation skips the second search.
            if ((edges == null) || (edges.Count == 0))
                return false;
            TreeNode node = ontologyTree.Nodes[0];

          
            // iterate over all partial path
            for (int i = edges.Count - 1; i >= 0; i--)
            {
                // The list is walked from its last element down, treating the last edge as the one
                // leaving the root and descending one level per edge.
                MetaEdge act = (MetaEdge)edges[i];
                MetaNode fromConcept = act.fromConcept;
                // expand the tree node if not already exand
                if ((node.Nodes.Count == 1) && (node.Nodes[0].Text.Equals(DUMMYLABEL)))
                    addNodes(fromConcept.Relations, fromConcept, node);
                // serary all children nodes for the correct relation 
                foreach (TreeNode nodeC in node.Nodes)
                    if(act.Equals(nodeC.Tag))
                    {
                       // If no child matches, node stays where it is and the next edge is looked
                       // for among the same children.
                       node = nodeC;
                        break;
                    }
            }
            // Returns true even when the path could be opened only in part; the following
            // setSelected decides whether a node is found.
            return true;
        }

        protected TreeNode getTreeNodeForRelation(MetaEdge rel, TreeNode parent)
        {
            // Compares by reference, unlike setSelected which uses Equals; a null rel matches the
            // root first.
            if (parent.Tag == rel)
                return parent;
            TreeNode res=null;
            foreach (TreeNode current in parent.Nodes)
            {
                res = getTreeNodeForRelation(rel, current);
                if (res != null)
                    return res; 
            }
            return null;

        }

        // returns whether the child is a (indirect) child node of the parent
        protected bool isChildNode(TreeNode parent, TreeNode child)
        {
            // Walks up the Parent chain, so a node also counts as its own child.
            while(child != null)
            {
                if (child == parent)
                    return true;
                child = child.Parent;
            }
            return false;
        }

        // searches recursivly in the parent for the relation and sets the tree nodes appropriatly
        protected bool setSelected(TreeNode tn, MetaEdge rel, bool useParent)
        {
            // Nodes with a null Tag, the root and placeholders, never match; the search is
            // depth-first and stops at the first match in preorder.
            if((tn.Tag != null) && tn.Tag.Equals(rel))
            {
                if (!useParent)
                    ontologyTree.SelectedNode = tn;
                else if (tn.Parent != null)
                    ontologyTree.SelectedNode = tn.Parent;
                else // do not use the selcted parent
                    ontologyTree.SelectedNode = tn;
                ontologyTree.Refresh();
                return true;
                
            }
            else
            {
                foreach (TreeNode current in tn.Nodes)
                    if (setSelected(current, rel, useParent)) return true;
                return false;
            }

        } 
        public void updateNodes(MetaNode con, TreeNode node)
        {
            foreach (TreeNode child in node.Nodes)
            {
                // Placeholder children have a null Tag, so reading toConcept throws; the exception
                // is swallowed and the recursion below still runs.
                try
                {
                    if (((MetaEdge)child.Tag).toConcept.Equals(con))
                        child.Text = getName(con);
                }catch(Exception)
                {
                }
                updateNodes(con, child);
            }
        }

        protected string getName(MetaNode con)
        {
            if (scoreModel == null)
                return con.Name;
            // With a score of 3 for a concept named Cell, the label reads Cell(3).
            double score = scoreModel.getScore(con);
            return con.Name + "(" + score + ")";
        }
        protected void updateNodeLabels(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Text.Equals(DUMMYLABEL)) continue;
                // The root's null Tag is not a MetaEdge, so the root keeps its ToString label
                // without a score.
                if (node.Tag is MetaEdge)
                    node.Text = getName(((MetaEdge)node.Tag).toConcept);

                updateNodeLabels(node.Nodes);
            }
        }

        public void setScoreModel(ScoreModel sm)
        {
            if (scoreModel != null)
                scoreModel.scoreChanged -= scoreModelEventHandler;
            scoreModel = sm;
            // sm must not be null; the labels are rebuilt at once with the new scores.
            scoreModel.scoreChanged += scoreModelEventHandler;
            updateNodeLabels(ontologyTree.Nodes);
        }

        public void scoreConsumer(ScoreModel gsm, ScoreModelEventArgs args)
        {
            // Wrapping the relabelling in BeginUpdate and EndUpdate avoids a redraw for each node.
            ontologyTree.BeginUpdate();
            updateNodeLabels(ontologyTree.Nodes);
            ontologyTree.EndUpdate();
        }

        protected void setTreeModel()
        {
            // The root is labelled via ToString, not getName, so it shows no score.
            TreeNode rootNode = new TreeNode(conceptModel.Concept.ToString());
            rootNode.Tag = null;
            // The placeholder lets the root be expanded; beforeExpand then loads its children.
            rootNode.Nodes.Add(DUMMYLABEL);
            replotData = false;
            ontologyTree.Nodes.Clear();
            ontologyTree.Nodes.Add(rootNode);
        }

        public void nodeSelected(object tree, TreeViewEventArgs args )
        {
            // The tag of a node is the relation pointing to the current node
            if (currentRelation == ontologyTree.SelectedNode.Tag) return;
            // Only the relation is compared above, so a change of concept alone is not forwarded;
            // selectionModel must be set before this runs.
            currentRelation = (MetaEdge)ontologyTree.SelectedNode.Tag;            
            if (currentRelation == null)
                currentConcept = null;
            else
                currentConcept = currentRelation.toConcept;
            selectionModel.setSelection(currentRelation, currentConcept);
        }

       

        // adds the child nodes to the node (parentNode) based on the relation types
        protected void addNodes(MetaEdge[] relations, MetaNode fromConcept, TreeNode parentNode)
        {
            // already visited
            if ((parentNode.Nodes.Count != 1) || (!parentNode.Nodes[0].Text.Equals(DUMMYLABEL)))
                return;

            // delete all children
            parentNode.Nodes.Clear();

            // Only outgoing relations with a target become child nodes; incoming ones are skipped.
            foreach (MetaEdge r in relations)
                if ((r.toConcept != null) && (r.fromConcept == fromConcept))
                {
                    MetaNode child = r.toConcept;                   
                    string childName = getName(child);
                    bool hasChild = false;
                    // A child whose Relations array holds a single entry is shown as a leaf; with
                    // two or more it gets a placeholder once any of them leads from the child to a
                    // non-null target.
                    if( child.Relations!= null)
                        if (child.Relations.Length > 1)
                        {
                            foreach (MetaEdge subR in child.Relations)
                            {
                                if (subR.toConcept == null) continue;
                                if(subR.fromConcept == child)
                                {hasChild = true; break;}
                            }
                        }
                    TreeNode tn;
                    
                    tn=new TreeNode(childName);
                    // Non-navigable relations are drawn gray but are still listed and can be
                    // expanded.
                    if (!r.IsNavigable)
                        tn.ForeColor = Color.Gray;
                    if (hasChild)
                        tn.Nodes.Add("DUMMY");
                    // The relation, not the concept, is stored so that a selection can tell which
                    // edge led to this concept.
                    tn.Tag = r;
                    parentNode.Nodes.Add(tn);
                }
        }

        public void Up() { }


		
    }
}
