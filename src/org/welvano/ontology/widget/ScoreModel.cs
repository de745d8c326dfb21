using org.welvano.ontology.model;
using System;
using System.Collections;

namespace org.welvano.ontology.widget
{
    /**
	 * Event wich is thrown when new scores in are available.
	 */
    public class ScoreModelEventArgs : EventArgs
    {
        public ScoreModelEventArgs()
        {
        }
    }

    /**
	 * Provides scoring methods for the network. The score can be read 
	 * by getScore(MetaNode con). The update of the score depends on the 
	 * calculation method. The following methods are possible:
	 * 
	 * - scoring by table (the values are read from a table)
	 * - scoring by relation (hierarchies are scored based on their hierarchy)
	 * - scoring by (evidence codes associated with) instances
	 * 
	 * The method is selected by scoreByTable, scoreByRelations or scoreByInstances.
	 */
    public class ScoreModel : IConceptBrowser
	{
		// holds the mode of the scoring
		private int mode =0;

		/**
		 * Contains a table containing the relations and handlers.
		 */
		protected Hashtable handlerTable = new Hashtable();

		/**
		 * Contains a score for every concept.
		 */
		private Hashtable currentScoreTable = new Hashtable();
		
		/**
		 * Relations which contribute to the calculation of the score.
		 */
		protected RelationType[] scoredRelationTypes=null;

        /// <summary>
        /// mode 0 scores by relations, 1 by instances and 2 by table. 3 means no concept model, and
        /// init then does nothing.
        /// </summary>
        private ConceptModel conceptModel;

        /**
		 * Used if scoring using evidence codes (associated with the instances 
		 * of a concept).
		 */
        protected string[] evidenceCodeArray = null;
        /// <summary>
        /// Backing delegate for scoreChanged; notifyListeners invokes it, and addConsumer and
        /// removeConsumer add to and remove from it.
        /// </summary>
        private ScoreModelEventHandler scoreChangedHandler;
        public event ScoreModelEventHandler scoreChanged {add{scoreChangedHandler+=value;}remove{scoreChangedHandler-=value;}}
        /**
                 * Constructor.
                 */
        public ScoreModel(ConceptModel cm)
        {
            setConceptModel(cm);
            // No relation types are scored yet, so every concept starts at 0, and no listener is
            // notified.
            calculateChildCount(conceptModel.Concept);

        }

        /**
         * Constructor without a concept model.
         */
        public ScoreModel()
        {
            // getScore returns 0 for every concept until setScoreTable supplies values.
            mode = 3;
        }

        /**
         * Constructor for scoring-by-table.
         */
        public ScoreModel(ConceptModel cm, Hashtable scoret)
        {
            // cm is stored but not subscribed to here, so relation changes do not reach this
            // model.
            conceptModel = cm;
            mode = 2;
            currentScoreTable = scoret;
        }

		/**
		 * Set the table containing the scores.
		 */
		public void setScoreTable(Hashtable st)
		{
			currentScoreTable = st;
			// In other modes the table is still read by getScore until the next init replaces it.
			if (mode == 2)
				notifyListeners();
		}

        /*
         *  Receive message from network concerning a change of a concept/relation.
         *  The scores are updated if necessary.
         */
        public void changeConsumer(ConceptModel con, GraphChangedEventArgs args)
        {
            // Only relation changes alter scores; other graph changes are ignored.
            if (args.RelationChanged)
                init();
            
        }

        public  void setConceptModel(ConceptModel cm)
        {

            if (conceptModel != null)
                conceptModel.removeConsumer(this);
            conceptModel = cm;
            conceptModel.addConsumer(this);

        }

        public virtual double getScore(org.welvano.ontology.model.Concept con)
        {
            if (currentScoreTable == null)
                // Scoring by relation and not activated
                return 0;
            if (currentScoreTable.ContainsKey(con))
                return (int)currentScoreTable[con];
            return 0;
        }

        /*
		 * Scoring by relation: set the relationTypes which contribute to the score.
		 */
        public RelationType[] ScoredRelationTypes
        {
            get
            {
                return scoredRelationTypes;
            }
            set
            {
                scoredRelationTypes = value;
                // Recompute only while scoring by relations; otherwise the types wait for
                // scoreByRelations.
                if (mode == 0)
                    init();  // update the scores
            }
        }

        /*
		 * Scoring by instances. Set the evidence codes which should be considered.
		 */
        public string[] ScoredEvidenceCodes
        {
            get
            {
                return evidenceCodeArray;
            }
            set
            {
                evidenceCodeArray = value;
                if (mode == 1)
                    init();  // update the scores
            }
        }

        /**
		 * Scoring by instances. Adds evidence codes to the already chosen ones.
		 */
        public void addEvidenceCodes(string[] codes)
        {

            // The Hashtable is used as a set. The current codes must be distinct or Add throws,
            // and the resulting order follows the hashtable, not insertion.
            Hashtable c = new Hashtable();
            //avoid double codes
            if (ScoredEvidenceCodes != null)
                for (int i = 0; i < ScoredEvidenceCodes.Length; i++)
                    c.Add(ScoredEvidenceCodes[i], null);
            if (codes != null)
                for (int i = 0; i < codes.Length; i++)
                    if (!c.ContainsKey(codes[i]))
                        c.Add(codes[i], null);
            string[] act = new string[c.Keys.Count];
            int index = 0;
            foreach (string key in c.Keys)
                act[index++] = key;
            // Assigning through the property recomputes scores when scoring by instances.
            ScoredEvidenceCodes = act;

        }
        /**
			 * Scoring by instances. Removes evidence codes which have been previosly
			 * set.
			 */
        public void removeEvidenceCodes(string[] codes)
        {
            Hashtable nc = new Hashtable();
            //avoid double codes
            if (ScoredEvidenceCodes != null)
                for (int i = 0; i < ScoredEvidenceCodes.Length; i++)
                    nc.Add(ScoredEvidenceCodes[i], null);
            if (codes != null)
                for (int i = 0; i < codes.Length; i++)
                    if (nc.ContainsKey(codes[i]))
                        nc.Remove(codes[i]);
            string[] act = new string[nc.Keys.Count];
            int index = 0;
            foreach (string key in nc.Keys)
                act[index++] = key;
            ScoredEvidenceCodes = act;
        }

        /** 
         * The following three methods set the mode of the scoring and initalize the
         * scores according to the mode.
         * 
         */
        public void scoreByTable()
        {
            mode = 2;
            init();
        }

        public void scoreByRelations()
        {
            mode = 0;
            init();
        }

        public void scoreByInstances()
        {
            mode = 1;
            init();
        }

        /*
         * (re-)calculates the score and notifies the listeners.
         */
        public void init()
        {
            // Mode 3 neither recalculates nor notifies.
            if (mode == 0)
            {
                calculateChildCount(conceptModel.Concept);
                notifyListeners();
            }
            else if (mode == 1)
            {
                calculateInstanceCount(conceptModel.Concept);
                notifyListeners();
            }
            else if (mode == 2)
                notifyListeners();
        }
     

        /// <summary>
        /// checks whether the relation type is score
        /// </summary>
        /// <param name="rt"></param>
        /// <returns></returns>
        protected bool isScored(RelationType rt)
        {
            if (ScoredRelationTypes == null) return false;
            for (int i = 0; i < ScoredRelationTypes.Length; i++)
                if (rt.Equals(ScoredRelationTypes[i])) return true;
            return false;
        }


        /// <summary>
        ///   findChildConcepts : find all concepts (recursivly) which are reachable by the scored relation types.
        /// </summary>
        /// <param name="startConcept"></param>
        /// <returns></returns>
        public Concept[] findChildConcepts(Concept startConcept)
        {
            ArrayList result = new ArrayList();
            result.AddRange(getSubConcepts(startConcept));
            // With A→B, A→C, B→D and C→D scored, getSubConcepts returns B, D, C, D and the count
            // is 3.
            Hashtable rHash = new Hashtable(); // delete the same nodes (in case of diamond shapes)
            foreach (Concept c in result)
            {
                if (rHash.ContainsKey(c)) continue;
                rHash.Add(c, null);

            }
            Concept[] outCons = new Concept[rHash.Keys.Count];
            int index = 0;
            foreach (Concept c in rHash.Keys)
                outCons[index++] = c;
            return outCons;

        }

        protected void calculateInstanceCount(Concept startConcept)
        {
            currentScoreTable = new System.Collections.Hashtable();
            Hashtable eca = new Hashtable();
            // No codes selected means every score is 0; repeated codes make Add throw.
            if (ScoredEvidenceCodes != null)
                for (int i = 0; i < ScoredEvidenceCodes.Length; i++)
                    eca.Add(ScoredEvidenceCodes[i], null);
            // Every concept gets an entry, 0 when it has no instances; AllConcepts must hold no
            // duplicates or Add throws.
            foreach (Concept c in startConcept.MetaInformation.AllConcepts)
            {
                if (c.Instances == null)
                {
                    currentScoreTable.Add(c, 0);
                    continue;
                }
                int score = 0;
                // Counts instances, not distinct codes: evidence X, Y, X with only X selected
                // scores 2.
                for (int i = 0; i < c.Instances.Length; i++)
                    if (eca.ContainsKey(c.Instances[i].evidence))
                        score++;
                currentScoreTable.Add(c, score);
            }
        }

        protected ArrayList getSubConcepts(Concept c)
        {
            return getSubConcepts(c, new Hashtable());
        }

        private ArrayList getSubConcepts(Concept c, Hashtable visited)
        {
            ArrayList result = new ArrayList();

            if (c.Relations == null)
                return result;
            visited[c] = true;
            // Each concept is expanded at most once, so a cycle of scored, navigable relations
            // ends.
            for (int i = 0; i < c.Relations.Length; i++)
                if ((c.Relations[i].toConcept != null) &&
                    (c.Relations[i].fromConcept == c) && (c.Relations[i].IsNavigable) && (isScored(c.Relations[i].RelationType)))
                {
                    result.Add(c.Relations[i].toConcept);
                    if (!visited.ContainsKey(c.Relations[i].toConcept))
                        result.AddRange(getSubConcepts(c.Relations[i].toConcept, visited));
                }
            return result;
        }


        //	 Calculates the child count for all nodes
        protected void calculateChildCount(Concept startConcept)
        {
            currentScoreTable = new System.Collections.Hashtable();
            // Each score is the number of distinct concepts reachable from c by scored relations,
            // c itself excluded.
            foreach (Concept c in startConcept.MetaInformation.AllConcepts)
                currentScoreTable.Add(c, findChildConcepts(c).Length);
        }


        // Sends the message to all the listeners at once
		public void notifyListeners()
		{
			ScoreModelEventArgs gca = new ScoreModelEventArgs() ;
            
			if (scoreChangedHandler != null)
				scoreChangedHandler(this, gca);			
		}


        public void addConsumer(IScoreBrowser ob)
        {
            ScoreModelEventHandler docad = new ScoreModelEventHandler(ob.scoreConsumer);
            // Registering the same consumer twice throws, since Hashtable.Add rejects a duplicate
            // key.
            handlerTable.Add(ob, docad);
            scoreChangedHandler += docad;
        }

        public void removeConsumer(IScoreBrowser ob)
        {
            // Unknown consumers are ignored; handlers attached directly through scoreChanged are
            // not in handlerTable and stay attached.
            if (handlerTable.ContainsKey(ob))
            {
                ScoreModelEventHandler docad = (ScoreModelEventHandler)handlerTable[ob];
                handlerTable.Remove(ob);
                scoreChangedHandler -= docad;
            }
        }

    }
}
