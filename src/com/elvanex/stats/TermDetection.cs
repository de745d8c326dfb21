/*
 * Finds ontology terms that are over-represented among a selected subset of ids compared with the
 * whole id set. doAnalysis runs on the thread created in the constructor. It maps every id to the
 * concepts that findParentConcepts reaches from its annotations, counts how many ids carry each
 * concept in the whole set and in the selection, and keeps concepts whose TermPredictionResult
 * probability falls below 0.01. The id-to-concept map and the whole-set counts sit in public
 * fields and are reused while non-null, so a caller changing ids must clear them first.
 */
using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using System.Xml.XPath;


using com.elvanex.connection;
using com.elvanex.model;
using com.elvanex.process;
using com.elvanex.stats;


using org.welvano.ontology.model;

namespace com.elvanex.stats  
{
    /// <summary>
    /// This process calculates whick terms are most annotated in a selection comparing
    /// to their expected ocurrences.
    /// </summary>
    public class TermDetection : ProcessState, Progressable
    {
        
        /// <summary>
        /// Raised by the ProgressSoFar setter while generateConceptMap works through its batches.
        /// </summary>
        public event CalculationProgressEventHandler progressHandler;

        /// <summary>
        /// Per-id flags indexed by the same positions as ids; a true entry puts ids[i] in the
        /// selection.
        /// </summary>
        private Selection selection;
        /// <summary>
        /// Ontology whose MetaInformation resolves accessions, names and parent concepts; exposed
        /// as the Concept property.
        /// </summary>
        private Concept goGraph;

        /// <summary>
        /// Set by doAnalysis to ids.Length*2. For example, 300 ids give 600, while
        /// generateConceptMap reports at most 200, the start of its last batch.
        /// </summary>
        public double maxProgression;
        protected double progressSoFar = 0;
        public double minProgression = 0;

        /// <summary>
        /// The whole id set; ids[i] corresponds to selection[i].
        /// </summary>
        public string[] ids;
        public string sourceDatabase;
	
        /// <summary>
        /// Id to string[] of concept accessions, built by generateConceptMap and reused while
        /// non-null.
        /// </summary>
        public Hashtable ConceptMap;
        /// <summary>
        /// Accession to the number of ids in the whole set carrying it; rebuilt only when null.
        /// </summary>
        public Hashtable ConceptScores;	

        /// <summary>
        /// Stays -1 until doAnalysis counts the ConceptMap ids with at least one concept, which
        /// happens only together with rebuilding ConceptScores.
        /// </summary>
        public int totalNoWithTerms = -1;

        public Connection dbconnection;
        public OntologyModel OntologyModel;

        /// <summary>
        /// Concept to TermPredictionResult, replaced by a new table on every run that reaches the
        /// scoring stage.
        /// </summary>
        public Hashtable AnalysisResults;

        /// <summary>
        /// The thread is created and named here but not started.
        /// </summary>
        public TermDetection()
        {
            this.Id = "TermDefinition";
            this.DisplayName = "Term extraction";
            this.AssociatedThread = new Thread(new ThreadStart(doAnalysis));
            this.AssociatedThread.Name = "TermExtractionThread";
        }

        public double getMaxProgression() {
            return maxProgression;
        }

        public double getMinProgression() {
            return minProgression;
        }

        public double getProgress() {
            return this.ProgressSoFar;
        }

        public double ProgressSoFar
        {
            get
            {
                return progressSoFar;
            }
            set
            {
                // The value is stored first, and no event fires when it equals minProgression. The
                // first batch at index 0 is therefore silent.
                progressSoFar = value;
                if(value == minProgression) return;
                if(progressHandler != null)
                    progressHandler(this, new EventArgs() );
            }
        }

        public Selection Selection
        {
            get{return this.selection;}
            set { this.selection = value; }
        }
        public Concept Concept
        {
            get{return this.goGraph;}
            set{this.goGraph = value;}
        }

        /// <summary>
        /// Recovers the concepts for each ID given and expands the sons
        /// -up to the root- of each one
        /// </summary>
        /// <param name="names"></param>
        /// <param name="dbname"></param>
        /// <param name="dbConnection"></param>
        /// <returns></returns>
        public Hashtable generateConceptMap(string[] names, string dbname, Connection dbConnection, Concept goGraph)
        {
            // Ids are sent to the connection in batches. For each returned source id, the parents
            // of all its target accessions are merged without repeats into one string[].
            Hashtable conceptMap = new Hashtable();
            int stepLength = 100;
            // Batches of 100. For example, 250 names give batches starting at 0, 100 and 200, with
            // lengths 100, 100 and 50.
            for (int index = 0; index < names.Length; index += stepLength) {
                this.ProgressSoFar = index;
                // Yields the time slice between batches, since this runs on the worker thread.
                System.Threading.Thread.Sleep(0);
                int expectedLength = stepLength;
                if(index+stepLength >= names.Length) expectedLength = names.Length - index;
                string[] ids = new string[expectedLength];
                for(int i=0; i<expectedLength; i++)
                    ids[i] = names[i+index];
                // One lookup per batch; cr.source[i] and cr.target[i] are read as parallel arrays.
                ComplexRelationship cr = dbConnection.getRelationship(ids, dbname, "go");
                for(int i=0; i<cr.target.Length; i++) {
                    ArrayList goTerms = new ArrayList();
                    string[] myTarget = cr.target[i];
                    // Tracks accessions already added for this id, so each concept appears once
                    // per id even when several targets share a parent.
                    Hashtable altGeneConcepts = new Hashtable();
                    for(int j=0; j<myTarget.Length; j++) {
                        Concept thisConcept =
                            goGraph.MetaInformation.getConceptByAcc(myTarget[j]);
                        // Accessions the ontology cannot resolve are skipped.
                        if(thisConcept == null) continue;
                        Concept[] parents = goGraph.MetaInformation.findParentConcepts(thisConcept);
                        for(int k=0; k<parents.Length; k++) {
                            if(!altGeneConcepts.ContainsKey(parents[k].Acc)) {
                                goTerms.Add(parents[k].Acc);
                                altGeneConcepts.Add(parents[k].Acc,null);
                            }
                        }
                    }
                    string[] conceptsToPush = new string[goTerms.Count];
                    Array.Copy(goTerms.ToArray(),0,conceptsToPush,0,conceptsToPush.Length);
                    // Hashtable.Add throws if a source id comes back twice, and doAnalysis then
                    // ends as Failed.
                    conceptMap.Add(cr.source[i],conceptsToPush);
                }
            }
            return conceptMap;
        }

        /// <summary>
        /// Recovers the number of annotations for an id in the set and returns the collection of concepts
        /// </summary>
        /// <param name="map"></param>
        /// <returns></returns>
        public Hashtable getConceptScores(Hashtable map)
        {
            // Counts, for each accession, the entries of map listing it. For example, {a:[X,Y],
            // b:[X]} gives X=2 and Y=1. Null or empty arrays add nothing.
            Hashtable conceptScores = new Hashtable();
            foreach(string id in map.Keys) {
                string[] concepts = (string[])map[id];
                if(concepts != null) {
                    if(concepts.Length > 0) {
                        for(int i=0; i<concepts.Length; i++) {
                            if(conceptScores.ContainsKey(concepts[i])) {
                                int iscore = (int)conceptScores[concepts[i]];
                                iscore++;
                                // The boxed count is replaced by removing and re-adding the key.
                                conceptScores.Remove(concepts[i]);
                                conceptScores.Add(concepts[i],iscore);
                            } else conceptScores.Add(concepts[i],1);
                        }
                    }
                }
            }
            return conceptScores;
        }

        /// <summary>
        /// Runs the analysis
        /// </summary>
        public void doAnalysis()
        {
            try {
                ///
                /// Check parameters
                ///
                if(selection == null) {
                    // Missing inputs end the run as Failed before any work is done.
                    ChangeState(States.Failed);
                    return;
                }
                if(goGraph == null) {
                    ChangeState(States.Failed);
                    return;
                }
                if(ids == null) {
                    ChangeState(States.Failed);
                    return;
                }
                if(sourceDatabase == null) {
                    ChangeState(States.Failed);
                    return;
                }
                // After an abort the method returns without changing state; the same check follows
                // each stage.
                if(currentState == States.Aborted) return;
                ///
                /// Not very precise but it should be okay
                ///
                maxProgression = ids.Length*2;
                ///
                /// NOTE: Ideally, the controller would somehow check
                /// for repeated executions of the same method with the
                /// same parameters so you wouldn't have to do this.
                /// instead, you'd have to set the parameters you want
                /// to control.
                ///

                ///
                /// The mapping of genes into terms is quite a big operation
                /// this way you can reuse it, simply check that you're providing
                /// the same gene names.
                ///
                if(ConceptMap == null) {
                    // The costly database and ontology step only runs when no map is cached.
                    ConceptMap = generateConceptMap(ids, this.sourceDatabase, this.dbconnection, this.goGraph);
                }
                if(currentState == States.Aborted) return;
                ///
                /// The scores of the set are quite easy to build and
                /// fast enough to recalculate every time.
                ///
                
                if(ConceptScores == null) {
                    // Whole-set counts and totalNoWithTerms are computed together, so both stay
                    // tied to the same ConceptMap.
                    ConceptScores = getConceptScores(ConceptMap);
                    totalNoWithTerms = 0;
                    foreach (string thisId in ConceptMap.Keys) {
                        string[] concepts = (string[])ConceptMap[thisId];
                        if(concepts != null) {
                            if(concepts.Length > 0) totalNoWithTerms++;
                        }
                    }
                }
                if(currentState == States.Aborted) return;
                ///
                /// Calculation of the probability of every term in the
                /// selection. 
                ///
                ///
                /// The scores for the selected set is built as well.
                ///

                Hashtable idMap = new Hashtable();
                if(currentState == States.Aborted) return;
                // Positions in selection index ids, so selection must not be longer than ids.
                for(int i=0; i<selection.Length; i++) {
                    if(currentState == States.Aborted) return;
                    if(selection[i]) {
                        // An id absent from ConceptMap maps to null and is skipped by
                        // getConceptScores. A duplicate id throws here and ends the run as Failed.
                        idMap.Add(ids[i],ConceptMap[ids[i]]);
                    }
                }
				
                // Counts of how many selected ids carry each concept.
                Hashtable localSelectionScores = getConceptScores(idMap);
				
                ///
                /// Genes with no associations to concepts cannot count as
                /// they modify the corresponding proportions. The total amount
                /// is therefore recalculated as the number of genes with at
                /// least one association (regardless of the nature of the associations)
                ///
                int selectionLengthNonZeroAnnotations = 0;
                // Selected ids with no concepts are left out of this count, matching how
                // totalNoWithTerms is built for the whole set.
                for(int i=0; i<selection.Length; i++) {
                    if(selection[i]) {
                        if(ConceptMap.ContainsKey(ids[i])) {
                            string[] concepts = (string[])ConceptMap[ids[i]];
                            if(concepts != null) {
                                if(concepts.Length > 0)
                                    selectionLengthNonZeroAnnotations++;
                            }
                        }
                    }
                }
				
                ///
                /// Store the results in a hashtable of concept (real object) -> score
                ///
                AnalysisResults = new Hashtable();
                string[] forbidden = {
                                         "biological_process",
                                         "cellular_component",
                                         "molecular_function",
                                         "biological_process unknown",
                                         "molecular_function unknown",
                                         "cellular_component unknown",
                                         "obsolete molecular function",
                                         "obsolete biological process"};
                string[] forbiddenAccs = new string[forbidden.Length];
                for(int i=0; i<forbidden.Length; i++) {
                    try {
                        // If resolving a name throws, an empty string is stored so the comparison
                        // loop below has no null entries.
                        forbiddenAccs[i] = this.goGraph.MetaInformation.getConceptByName(forbidden[i]).Acc;
                    } catch (Exception) {
                        forbiddenAccs[i] = "";
                    }
                }
                foreach(string conceptAcc in localSelectionScores.Keys) {
                    int conceptScore = (int)localSelectionScores[conceptAcc];
                    if(ConceptScores.ContainsKey(conceptAcc)) {
                        // True means the concept may be scored; it becomes false when the
                        // accession equals one of forbiddenAccs.
                        bool isForbidden = true;
                        for(int i=0; i<forbiddenAccs.Length; i++) {
                            if(forbiddenAccs[i].Equals(conceptAcc)) {
                                isForbidden = false;
                                break;
                            }
                        } 
                        if(isForbidden) {
                            int totalScore = (int)ConceptScores[conceptAcc];
                            try {
                                // A concept is scored only when at least two selected ids carry it
                                // and fewer than 2000 ids are selected.
                                if(conceptScore > 1) {
                                    if(Selection.NoSelected < 2000) {
                                        Concept conceptCan = goGraph.MetaInformation.getConceptByAcc(conceptAcc);
                                        TermPredictionResult tpd = new TermPredictionResult();
                                        tpd.SelectionSize = selectionLengthNonZeroAnnotations;
                                        tpd.TotalSize = totalNoWithTerms;
                                        tpd.ConceptInSelectionSize = conceptScore;
                                        tpd.ConceptInTotalSize = totalScore;
                                        tpd.ActualSelectionSize = selection.NoSelected;
                                        tpd.ActualTotalSize = selection.Length;
                                        tpd.Concept = conceptCan;
                                        tpd.Selection = this.selection;
                                        // Only probabilities strictly between 0 and 0.01 are kept.
                                        if(tpd.Probability < 0.01 && tpd.Probability > 0.0)
                                            AnalysisResults.Add(conceptCan, tpd);
                                        
                                    }
                                }
                            } catch (Exception) {
                                // Any exception while scoring one concept is printed, and only
                                // that concept is skipped.
                                Console.WriteLine(conceptAcc+" "+conceptScore+" "+totalScore+ " NaN");
                            }
                        }
                    }
                }
                ///
                /// Announce the analysis is over
                ///
				if(currentState == States.Aborted) return;
				// Stopped marks a completed run, with results in AnalysisResults.
				ChangeState(States.Stopped);
			} catch (Exception) {
				if(currentState == States.Aborted) return;
				// Any other exception ends the run as Failed unless it was already aborted.
				ChangeState(States.Failed);
			}
        }
    }
}
