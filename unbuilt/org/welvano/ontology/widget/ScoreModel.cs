using System;
using System.Collections;
using System.Windows.Forms;
using org.welvano.ontology;
using org.welvano.ontology.model;
namespace org.welvano.ontology.widget
{
  public class ScoreModel : IConceptBrowser 
  {
		private const int RELATIONS = 0;
		private const int INSTANCES = 1;
    	private ConceptModel conceptModel;
  		public event ScoreModelEventHandler scoreChanged;
  		private int mode = RELATIONS;
		protected Hashtable handlerTable = new Hashtable();
		private Hashtable currentScoreTable = new Hashtable();
		protected RelationType[] scoredRelationTypes = null;
		protected String[] evidenceCodeArray;
	/**
	 * Constructor will take a ConceptModel and align itself accordingly
	 */
	public ScoreModel( ConceptModel cm ) 
	    {
      			setConceptModel(cm);	
	    	// The constructor always fills relation-mode scores even though scoredRelationTypes is
	    	// still null, so every concept starts with a score of zero.
	    	calculateChildCount(conceptModel.Concept);
   	 }
	
	/// <summary>
	/// Only relation changes trigger a rescore; other graph changes leave the cached scores as they
	/// are.
	/// </summary>
	public void changeConsumer(ConceptModel con, GraphChangedEventArgs args) 
	{
		if (args.RelationChanged ) {
			init();
		}
	}

	/**
	 * Allow user to change the conceptModel on the fly
	 * because of design architecture, the method was neccessary to
	 * disconnect the current concept model, and connect the new concept
	 * model
	 *
	 */
	public void setConceptModel(ConceptModel cm) 
	{
		// The old model is detached first so this instance is never registered as a consumer on
		// two models at once.
		if ( conceptModel != null )
			conceptModel.removeConsumer(this);
		conceptModel = cm;
		conceptModel.addConsumer(this);
	}
	
	public virtual double getScore(Concept con) {
		if (currentScoreTable.ContainsKey( con ) )
			return (int)currentScoreTable[con];
		else
			return 0;
	 }
		
	public RelationType[] ScoredRelationTypes {
		get { return scoredRelationTypes;}
		// Assigning relation types rescores and notifies only while in relation mode; in instance
		// mode the new types wait until scoreByRelations is called.
		set { scoredRelationTypes = value; if (mode == 0) init();	}
	}
	public String[] ScoredEvidenceCodes {
		get { return evidenceCodeArray;}
		// Assigning evidence codes rescores only in instance mode.
		set { evidenceCodeArray = value; if (mode == 1) init(); }
	}

	/**
	 * Allow user to add evidenceCodes on the fly
	 */
	public void addEvidenceCodes(String[] codes) {
		// The merge goes through a Hashtable, so duplicates collapse and the resulting order is
		// the table's key order, not insertion order.
		Hashtable table = new Hashtable();
		if (ScoredEvidenceCodes != null) {
			for (int i = 0; i < ScoredEvidenceCodes.Length; i++ ) {
				table.Add(ScoredEvidenceCodes[i], null);
			}
		}
		if ( codes != null ) {
			for (int i = 0; i <codes.Length; i++ ) {
				if (!table.ContainsKey(codes[i])) table.Add(codes[i], null);
			}
		}
		String[] newcodes = new String[table.Keys.Count];
		int number = 0;
		foreach (String val in table.Keys)
			newcodes[number++] = val;
		// Going through the property rather than the field makes the merge rescore when instance
		// mode is active.
		ScoredEvidenceCodes = newcodes;
	}

	/**
	 * Allow user to remove evidenceCodes on the fly
	 */
	public void removeEvidenceCodes(String[] codes) {
		Hashtable table = new Hashtable();
		if (ScoredEvidenceCodes != null) {
			for (int i = 0; i < ScoredEvidenceCodes.Length; i++ ) {
				table.Add(ScoredEvidenceCodes[i], null);
			}
		}
		if ( codes != null ) {
			for (int i = 0; i <codes.Length; i++ ) {
				if (table.ContainsKey(codes[i])) table.Remove(codes[i]);
			}
		}
		String[] newcodes = new String[table.Keys.Count];
		int number = 0;
		foreach (String val in table.Keys)
			newcodes[number++] = val;
		// An empty result is stored as a zero-length array, which scores every concept as zero in
		// instance mode.
		ScoredEvidenceCodes = newcodes;
	}

	
	/**
	 * This method means that the treeviewer needs to score concepts
	 * based on the number of relationships off of it.
	 */
	public void scoreByRelations() {
		mode = RELATIONS;
		init();
	}
	
	/**
	 * This method means that the treeviewer needs to score concepts
	 * based on the number of instances attached to concepts.
	 */
	public void scoreByInstances() {	
		mode = INSTANCES;
		init();
	}

    	
	/**
	 * Recalculate the scores for the current scoring mode and
	 * notify the listeners
	 */
	public void init() {
		// Any mode other than the two constants leaves the scores and listeners untouched.
		if (mode == RELATIONS) {
			calculateChildCount(conceptModel.Concept);	    	
			notifyListeners();
		}
		else if (mode == INSTANCES) {
			calculateInstanceCount(conceptModel.Concept);
			notifyListeners();
		}
		else {}
	}
	
	
	/**
	 * Check to see if relationtype is one that is to be scored
	 */
	protected bool isScored(RelationType rt) {	    
		// With no scored relation types, no relation is followed and every child count is zero.
		if (ScoredRelationTypes == null) return false;
		for (int i = 0; i < ScoredRelationTypes.Length; i++) {
			if (rt.Equals(ScoredRelationTypes[i])) return true;
		}
		return false;
	}
	 
	/**
	 * Calculate the number of subconcepts attached to a starting
	 * concept based on some user defined parameters
	 *
	 */    	    
	public Concept[] findChildConcepts(Concept startConcept) 
    {
		ArrayList conceptArray = new ArrayList();
    
		conceptArray.AddRange(getSubConcepts(startConcept));		
		Hashtable result = new Hashtable();
		foreach (Object o in conceptArray) {
	    	Concept c = (Concept) o;
	    	
	    	// A concept reachable along several paths is counted once; the root itself is counted
	    	// if a cycle leads back to it.
	    	if (result.ContainsKey(c)) continue;
	    	else result.Add(c, null);
		}
		Concept[] children = new Concept[result.Keys.Count];
		int number = 0;
		foreach (Object o in result.Keys)
			children[number++] = (Concept) o;
		return children;
	}
	
	
	protected void calculateInstanceCount(Concept startConcept) {
		currentScoreTable = new Hashtable();
		Hashtable codes = new Hashtable();
		if (ScoredEvidenceCodes != null) {
			for (int i = 0; i < ScoredEvidenceCodes.Length; i ++) codes.Add(ScoredEvidenceCodes[i], null);
		}
		foreach (Concept c in startConcept.MetaInformation.AllConcepts) {
			// Concepts without instances still get an entry so getScore returns an explicit zero.
			if (c.Instances == null) currentScoreTable.Add(c, 0);
			else {
				int size = 0;
				for (int i = 0; i < c.Instances.Length; i++) {
					// Codes are matched by exact Hashtable key equality; an instance whose
					// evidence is not in the set adds nothing.
					if (codes.ContainsKey(c.Instances[i].evidence)) size++;
				}
				currentScoreTable.Add(c, size);
			}
		}
	}

	protected ArrayList getSubConcepts(Concept c) {
		return getSubConcepts(c, new Hashtable());
	}

	private ArrayList getSubConcepts(Concept c, Hashtable visited) {
		ArrayList returnVec = new ArrayList();
		if (c.Relations == null ) return returnVec;
		visited[c] = true;
		for (int i = 0; i < c.Relations.Length; i++) {
	    	if ( (c.Relations[i].toConcept != null ) && 
			(c.Relations[i].fromConcept == c)) {
				// Recursion follows only outgoing, navigable, scored relations; each concept is
				// expanded at most once.
				if ( c.Relations[i].IsNavigable && isScored(c.Relations[i].RelationType) ) {
		    		returnVec.Add(c.Relations[i].toConcept);
		    		if (!visited.ContainsKey(c.Relations[i].toConcept))
		    			returnVec.AddRange( getSubConcepts(c.Relations[i].toConcept, visited) );
				}
	    	}
		}
		return returnVec;
	}
    	
	protected void calculateChildCount(Concept startConcept) {
		currentScoreTable = new Hashtable();
		foreach (Concept c in startConcept.MetaInformation.AllConcepts) {
		    currentScoreTable.Add(c,
			findChildConcepts(c).Length);
		}
	}
    	
	public void notifyListeners() {
		if (scoreChanged != null) scoreChanged(this, new ScoreModelEventArgs());
	}
    	   	
	/*****************************************************************
	 * The event handling for the score consumers takes place below
	 *****************************************************************/
	public void addConsumer( IScoreBrowser ob ) 
	{
		ScoreModelEventHandler b = new ScoreModelEventHandler(ob.scoreConsumer);
		// Hashtable.Add throws if the same browser is added twice, so each consumer may be
		// registered only once.
		handlerTable.Add(ob, b);
    		scoreChanged += b;
	}

	public void removeConsumer( IScoreBrowser ob ) 
	{
	// Removing an unregistered browser is a no-op.
	if (handlerTable.ContainsKey(ob)) {
	 	ScoreModelEventHandler b = (ScoreModelEventHandler) handlerTable[ ob ];
	   	handlerTable.Remove(ob);
    		scoreChanged -= b;
	}
	}
	/** End of event handling stuff    ***************************/	
  }
  }
