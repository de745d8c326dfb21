/*
 * Turns ontology annotations of data rows into distances. Each row name is looked up in one
 * mapping table per ontology to find its concepts, and two rows are compared by their best
 * shared-ancestor scores. On the first getDistance call, rows with a usable concept are indexed
 * and all their pairwise scores are computed into an upper-triangular table that later calls read.
 * Ancestor tables and concept-pair scores are cached per ontology. Distance is 1 minus the score
 * for two annotated rows, 0 for one row with itself or for two unannotated rows, and 1 otherwise.
 */
using System;
using System.Collections;
using org.welvano.ontology.model;

namespace com.elvanex.stats.models
{
	/// <summary>
	/// Summary description for OntologyDistanceMeasure.
	/// </summary>
	public class OntologyDistanceMeasure : AbstractDistanceMeasure
	{

		public override string ToString()
		{
			return "Ontology Distance";
		}
        /// <summary>
        /// Mutable counter stored in maxIndexTable, so a repeated score increments the stored
        /// object in place.
        /// </summary>
        public class IntWrapper {
            public int MainValue;

            public IntWrapper(int vv) {
                MainValue = vv;
            }
        }

		/// <summary>
		/// Per ontology, caches the score of each ordered concept pair under the key "acc1%%acc2".
		/// </summary>
		protected Hashtable[] commonScores;

		/// <summary>
		/// Per ontology, maps a concept's Acc to its table of ancestor concept to step distance.
		/// </summary>
		protected Hashtable[] conceptParents;
		protected Hashtable[] mapTables;
		protected Concept[] mainOntologies;

		/// <summary>
		/// validRows lists the data rows kept as annotated; validMap gives each data row's compact
		/// index, or -1; validConcepts[compactIndex][ontology] holds that row's concepts.
		/// </summary>
		protected int[] validRows;
		protected int[] validMap;
		protected Concept[][][] validConcepts;

		private bool cached = false;

		protected int NoOntologies = 0;

		protected float[][] similarityScores;

        /// <summary>
        /// Counts how many row pairs produced each exact score, keyed by the float score.
        /// </summary>
        protected Hashtable maxIndexTable = new Hashtable();

		public float ScoreSum = 0;

        /// <summary>
        /// Mean score over all row pairs once scoring finishes; NoScores holds the number of pairs.
        /// </summary>
        protected float averageScore = 0;

        protected int NoScores = 0;

		/// <summary>
		/// For each ontology, sums its scores and counts the entries above zero, then turns the sum
		/// into the average over those entries. It returns the largest average, or 0 when no score
		/// anywhere is positive. Example: one ontology scoring [0.5, 0, 0.7] averages 0.6 over two
		/// entries; if another averages 0.4, the result is 0.6.
		/// </summary>
		public float getBestOrAverageProbability(float[][,] allscores)
		{

            float max = 0;
			int totalZeros = 0;
			float totalScore = 0;

			float[] allMax = new float[allscores.Length];
			float[] allSum = new float[allscores.Length];
			int[] numZeros = new int[allscores.Length];

			for (int ix=0; ix<allscores.Length; ix++)
			{
				float[,] scores = allscores[ix];
				for (int i=0; i<scores.GetLength(0); i++)
				{
					for (int j=0; j<scores.GetLength(1); j++)
					{
						totalScore += scores[i,j];

						allSum[ix] += scores[i,j];

						if (scores[i,j] > max)
							max = scores[i,j];

						if (allMax[ix] < scores[i,j])
							allMax[ix] = scores[i,j];

						if (scores[i,j] > 0)
						{
							numZeros[ix]++;
							totalZeros++;
						}
					}
				}

			}

            
			if (totalZeros == 0)
			{
				return 0;
			}
			else 
			{
				int whichone = 0;

                for (int i = 0; i < allSum.Length; i++)
					if (numZeros[i] != 0) allSum[i] = allSum[i]/numZeros[i];
                
				float totalVal = allSum[0];          
                
				for (int i=1; i<allSum.Length; i++)
				{
					if (totalVal < allSum[i])
					{
						totalVal = allSum[i];
						whichone = i;
					}
				}

				return totalVal;
			}

		}
        

		/// <summary>
		/// mo[k] and mt[k] describe the same ontology: mt[k] maps a row name to the accession
		/// strings resolved in mo[k].
		/// </summary>
		public OntologyDistanceMeasure(Concept[] mo, Hashtable[] mt)
		{
			conceptParents = new Hashtable[mo.Length];
			commonScores = new Hashtable[mo.Length];

			for (int i=0; i<conceptParents.Length; i++)
			{
				conceptParents[i] = new Hashtable();
                commonScores[i] = new Hashtable();
			}

			mapTables = mt;
			mainOntologies = mo;
			NoOntologies = mo.Length;
		}

		/// <summary>
		/// Runs once; each row keeps the concepts found for it in each ontology and is valid if any
		/// ontology gives at least one.
		/// </summary>
		protected void getValidRows()
		{
			if (validRows != null)
				return;

			ArrayList rows = new ArrayList();
			ArrayList concepts = new ArrayList();

			int count = 0;

			validMap = new int[Data.RowNames.Length];

			for (int i=0; i<Data.RowNames.Length; i++)
			{
				validMap[i] = -1;

				ArrayList[] currConcepts = new ArrayList[mapTables.Length];

				bool valid = false;
				for (int j=0; j<mapTables.Length; j++)
				{
                    
					currConcepts[j] = new ArrayList();

					Hashtable t = mapTables[j];
					Concept mainOnt = mainOntologies[j];

					string[] concept = (string[])t[Data.RowNames[i]];
					
					if (concept != null && concept.Length > 0)
					{

						for (int k=0; k<concept.Length; k++)
						{
							Concept con = mainOnt.MetaInformation.getConceptByAcc(concept[k]);
							
							if (con != null)
							{
                                // Concepts with no parents (root distance 0) are dropped, so a row
                                // annotated only with roots does not count as annotated.
                                if (getRootDistance(con, 0) < 1) continue;

								currConcepts[j].Add(con);
								valid = true;
							}
						}

					}

				}

                

				if (valid)
				{
					rows.Add(i);

					Concept[][] mac = new Concept[currConcepts.Length][];
					for (int j=0; j<currConcepts.Length; j++)
					{
						Concept[] blah = new Concept[currConcepts[j].Count];
						Array.Copy(currConcepts[j].ToArray(),blah,blah.Length);

						mac[j] = blah;
					}
					validMap[i] = count;

					concepts.Add(mac);

					count++;
				}

			}

			validConcepts = new Concept[concepts.Count][][];

			validRows = new int[rows.Count];

			Array.Copy(concepts.ToArray(),validConcepts,validConcepts.Length);
			Array.Copy(rows.ToArray(),validRows,validRows.Length);
		}

		/// <summary>
		/// Builds a c1 by c2 matrix of pairwise concept scores within one ontology; an empty
		/// concept list gives an empty dimension.
		/// </summary>
		public float[,] findSimilarity(Concept[] c1, Concept[] c2, int ontologyNo)
		{
			float [,] returnval = new float[c1.Length,c2.Length];

			for (int i=0; i<c1.Length; i++)
			{
				for (int j=0; j<c2.Length; j++)
				{
					float distance = findDistance(c1[i],c2[j],ontologyNo);

					returnval[i,j] = distance;

				}
			}

			return returnval;
		}

		protected Hashtable getDistanceTable(Concept c1, int ontologyNumber)
		{
			Hashtable c1table = null;

			if (conceptParents[ontologyNumber].ContainsKey(c1.Acc))
			{
				c1table = (Hashtable)conceptParents[ontologyNumber][c1.Acc];
			}else
			{
				c1table = new Hashtable();
				getParentDistances(c1, c1table, 0);
				conceptParents[ontologyNumber].Add(c1.Acc, c1table);
			}

			return c1table;
		}

		/// <summary>
		/// Walks upward along relations whose toConcept is c1, taking fromConcept as the parent. It
		/// records each ancestor at the distance of the first path that reaches it; a later,
		/// shorter route does not overwrite it. c1 itself is stored at distance 0.
		/// </summary>
		protected void getParentDistances(Concept c1, Hashtable distanceTable, int currentDistance)
		{
			if (c1 == null)
				return;

			if (distanceTable.ContainsKey(c1))
				return;

			distanceTable.Add(c1,currentDistance);

			if (c1.Relations != null)
			{
				for (int i=0; i<c1.Relations.Length; i++)
				{
					if (c1.Relations[i].toConcept == c1)
					{
						getParentDistances(c1.Relations[i].fromConcept,distanceTable,currentDistance+1);
					}
				}
			}
		}

        /// <summary>
        /// Returns the fewest parent steps from c1 to a concept with no parents. Example: root to A
        /// to B gives 2 for B, and 0 for a concept without parent relations. Results are not
        /// cached.
        /// </summary>
        protected int getRootDistance(Concept c1, int currentDistance)
        {
            if (c1 == null)
                return currentDistance;

            if (c1.Relations != null)
            {
                int minDis = -1;

                for (int i = 0; i < c1.Relations.Length; i++)
                {
                    if (c1.Relations[i].toConcept == c1)
                    {
                        int maxDis = getRootDistance(c1.Relations[i].fromConcept, currentDistance + 1);
                        if (minDis == -1)
                            minDis = maxDis;
                        else if (minDis > maxDis)
                            minDis = maxDis;
                    }
                }

                if (minDis != -1) 
                    currentDistance = minDis;
            }

            return currentDistance;
        }

		/// <summary>
		/// Scores each common ancestor as 2r/(d1+d2+2r), where r is its root distance and d1, d2
		/// are the steps from each concept. Example: r=3, d1=1, d2=2 gives 6/9, about 0.667. The
		/// highest such score is cached and returned; with no common ancestor the pair scores 0.
		/// </summary>
		protected float findDistance(Concept c1, Concept c2, int ontologyNumber)
		{
			string aindex = c1.Acc+"%%"+c2.Acc;

			//This is worth keeping around. 6x reduction in distance calculation time.
			if (commonScores[ontologyNumber].ContainsKey(aindex))
				return (float)commonScores[ontologyNumber][aindex];

			Hashtable y = getDistanceTable(c1,ontologyNumber);
			Hashtable z = getDistanceTable(c2,ontologyNumber);

			Hashtable common = new Hashtable();

			//Find all common parents.
			foreach (Concept c1c in y.Keys)
			{
				if (!common.ContainsKey(c1c))
					if (z.ContainsKey(c1c))
						common.Add(c1c,null);
			}

			float min = -1;
			float miJ = 0;

			foreach (Concept c1c in common.Keys)
			{
                int rootDistance = getRootDistance(c1c,0);
				int dist = (int)y[c1c];
				int dist2 = (int)z[c1c];

                float score = rootDistance * 2 / (float)(dist + dist2 + rootDistance * 2);

				if (min == -1)
					min = score;
				else if (min < score)
				{
					min = score;
				}

				miJ += score;
			}

            miJ /= common.Keys.Count;

			float foundScore = (min == -1) ? 0 : min;

			commonScores[ontologyNumber].Add(aindex, foundScore);

			if (min == -1)
			{
				System.Console.WriteLine("Ontology Error");
				min = 0;
			}

			return min;
		}

		protected void generateSimilarityScores()
		{

		 if (similarityScores != null)
			 return;

		 // Upper triangle without the diagonal: row i holds pairs (i, j>i) at position j-i-1;
		 // no valid row gives no rows.
		 similarityScores = new float[Math.Max(0, validRows.Length-1)][];

            int Count = 0;

			// Every pair of valid rows takes the best per-ontology average from
			// getBestOrAverageProbability.
			for (int i=0; i<validRows.Length-1; i++)
			{
				similarityScores[i] = new float[validRows.Length-i-1];

				for (int j=i+1; j<validRows.Length; j++)
				{
                    if (j == 14)
                        System.Console.WriteLine("woof");


					float[][,] Scores = new float[NoOntologies][,];

					for (int k=0; k<NoOntologies; k++)
					{
						Scores[k] = findSimilarity(validConcepts[i][k],validConcepts[j][k],k);
					}

					similarityScores[i][j-i-1] = getBestOrAverageProbability(Scores);
                    averageScore += similarityScores[i][j - i - 1];
                    Count++;

                    if (maxIndexTable.ContainsKey(similarityScores[i][j - i - 1]))
                    {
                        IntWrapper iw = (IntWrapper)maxIndexTable[similarityScores[i][j - i - 1]];
                        iw.MainValue++;
                    }
                    else
                    {
                        maxIndexTable.Add(similarityScores[i][j - i - 1], new IntWrapper(1));
                    }

				}

			}

            averageScore /= Count;

            NoScores = Count;

		}

		/// <summary>
		/// Reads the upper triangle after ordering the pair; for i=2 and j=5 it reads
		/// similarityScores[2][2]. An index outside the table prints a message and gives 0.
		/// </summary>
		public float getDistanceScore(int i, int j)
		{

				if (i > j)
					return getDistanceScore(j,i);
				else
				{
					try
					{
						return similarityScores[i][j-1-i];
					}catch (Exception e)
					{
						System.Console.WriteLine("Error retrieivng {0}\t{1}",i,j);
						return 0;
					}

				}
			
		}

		/// <summary>
		/// row1 and row2 are data row numbers; validMap turns them into compact indices before the
		/// score table is read.
		/// </summary>
		public override double getDistance(int row1, int row2)
		{
			if (!cached)
			{
				getValidRows();
				generateSimilarityScores();
                
				cached = true;
			}
			
			
			if (row1 == row2)
				return 0;
			else if (validMap[row1] != -1 && validMap[row2] != -1)
			{
				return 1 - getDistanceScore(validMap[row1],validMap[row2]);
			}
            else if (validMap[row1] == -1 && validMap[row2] == -1)
            {
                return 0;
            }
			else 

				return 1;

		}


	}
}
