/*
 * Turns a per-row mapping of features onto template sequences into an undirected neighbour table,
 * linking rows whose chosen feature blocks lie next to or inside each other along a template. The
 * constructor takes the mapping, templates, feature type and distance model. setData must then
 * supply the matrix, whose row count sizes the table and which is handed to the distance model.
 * getConnectionTable runs the analysis on its first call and returns the cached result after that.
 * The analysis gathers block starts per template, sorts them, walks them in order building short
 * runs of rows, and records links in one set per row that is finally flattened into arrays.
 */
using System;
using System.Collections;

namespace com.elvanex.stats
{
	/// <summary>
	/// Builds a connection table linking rows whose mapped features overlap on a template sequence.
	/// </summary>
	public class GenomeLocationGraphCreator : AbstractGraph, IGraphCreator
	{
		/// <summary>
		/// Matrix whose NumberOfRows sizes the connection table; row indices taken from
		/// MappingArray must be below it.
		/// </summary>
		private Matrix data;
		/// <summary>
		/// Cached result: null until the first analysis, then one neighbour array per data row,
		/// empty for rows with no link.
		/// </summary>
		protected int[][] connTable=null;
		/// <summary>
		/// Indexed [row][template] to a two-column table in which column 0 holds a feature type and
		/// column 1 the index of a block in that template's blocks for the type; null or empty
		/// entries mean no mapping.
		/// </summary>
		protected int[][][,] MappingArray=null;
		protected com.seqexpress.genome.model.TemplateSequence[] templateSequences=null;
		/// <summary>
		/// Feature type whose mapping entries are kept, and also the first index into each
		/// template's blocks.
		/// </summary>
		protected int FeatureToUse=0;
		protected com.elvanex.stats.models.AbstractDistanceMeasure distanceModel;

		/// <summary>
		/// Stores its inputs only; no analysis runs until getConnectionTable is called.
		/// </summary>
		public GenomeLocationGraphCreator(com.elvanex.stats.models.AbstractDistanceMeasure dmodel,int[][][,] marray,com.seqexpress.genome.model.TemplateSequence[] temps,int ftu)	{
			this.distanceModel=dmodel;
			this.MappingArray=marray;
			this.FeatureToUse=ftu;
			this.templateSequences=temps;
			this.setDisplayString("Genome Location Graph");
		}
		/// <summary>
		/// Must be called before the analysis, which reads data.NumberOfRows; it also hands the
		/// matrix to the distance model used by getDistance.
		/// </summary>
		public void setData(Matrix dd)
		{
			this.data=dd;
			distanceModel.Data=data;
		}
		/// <summary>
		/// Computes on the first call and reuses connTable afterwards, so a later setData does not
		/// rebuild it.
		/// </summary>
		public int[][] getConnectionTable()
		{
			if(connTable==null)this.doAnalysis();
			return connTable;
		}

		/// <summary>
		/// Delegates entirely to the distance model, so it depends on setData having set that
		/// model's Data.
		/// </summary>
		public double getDistance(int i,int j)
		{
			return this.distanceModel.getDistance(i,j);
		}

		/// <summary>
		/// Uses the strand-aware pass; doSingleStrandAnalysis is the variant that ignores block
		/// direction.
		/// </summary>
		public void doAnalysis()
		{
			this.doDoubleStrandAnalysis();
		}
		/// <summary>
		/// Groups hits into 2×T bins, T being the number of templates: bin i holds
		/// forward-direction blocks on template i and bin i+T holds reverse-direction ones, so only
		/// blocks on the same strand of the same template are walked together.
		/// </summary>
		protected void doDoubleStrandAnalysis()
		{
			// The three ArrayLists per bin grow in step, so position p in each refers to the same
			// hit: its start, its block index and its data row.
			int[][]starts=new int[this.templateSequences.Length*2][];
			int[][]featureInds=new int[this.templateSequences.Length*2][];
			int[][]clusterInds=new int[this.templateSequences.Length*2][];
			int[][]indexOrder=new int[this.templateSequences.Length*2][];
			ArrayList[] startsArray=new ArrayList[this.templateSequences.Length*2];
			ArrayList[] fIndsArray=new ArrayList[this.templateSequences.Length*2];
			ArrayList[] cIndsArray=new ArrayList[this.templateSequences.Length*2];
			for(int j=0;j<startsArray.Length;j++)
			{
				startsArray[j]=new ArrayList();
				fIndsArray[j]=new ArrayList();
				cIndsArray[j]=new ArrayList();
			}
			// j is the data row and i the template index; a row may hit several templates and
			// several blocks on each.
			for(int j=0;j<this.MappingArray.Length;j++)
			{
				if(this.MappingArray[j]!=null)
				{
					for(int i=0;i<this.MappingArray[j].Length;i++)//go over templatesSequnces
					{
						if(this.MappingArray[j][i]!=null)
						{
							if(this.MappingArray[j][i].Length!=0)
							{
								int[,] comps=this.MappingArray[j][i];
								for(int k=0;k<comps.GetLength(0);k++)
								{
									// Rows of comps for other feature types are ignored.
									if(comps[k,0]==this.FeatureToUse)
									{
										com.seqexpress.genome.model.FeatureBlock fB=
											this.templateSequences[i].blocks[FeatureToUse][comps[k,1]];
										// TemplateForwardDirection picks the strand bin;
										// TemplateStart becomes the sort key.
										if(fB.TemplateForwardDirection)
										{
											startsArray[i].Add((int)fB.TemplateStart);
											fIndsArray[i].Add(comps[k,1]);
											cIndsArray[i].Add(j);
										}
										else
										{
											// Reverse-direction blocks go to the upper half of the
											// bins, offset by the template count.
											startsArray[i+this.templateSequences.Length].Add((int)fB.TemplateStart);
											fIndsArray[i+this.templateSequences.Length].Add(comps[k,1]);
											cIndsArray[i+this.templateSequences.Length].Add(j);
										}

									}
								}
							}
						}
					}
				}
			}
			for(int j=0;j<startsArray.Length;j++)
			{
				featureInds[j]=new int[fIndsArray[j].Count];
				starts[j]=new int[startsArray[j].Count];
				clusterInds[j]=new int[cIndsArray[j].Count];
				Array.Copy(fIndsArray[j].ToArray(),featureInds[j],featureInds[j].Length);
				Array.Copy(startsArray[j].ToArray(),starts[j],starts[j].Length);
				Array.Copy(cIndsArray[j].ToArray(),clusterInds[j],clusterInds[j].Length);
				indexOrder[j]=new int[starts[j].Length];
				// Array.Sort with two arrays sorts starts and applies the same permutation to
				// indexOrder, so indexOrder[j][r] is the original position of the r-th smallest
				// start; that position then indexes the unsorted featureInds and clusterInds. For
				// starts 30,10,20 the result is starts 10,20,30 and indexOrder 1,2,0.
				for(int i=0;i<starts[j].Length;i++)indexOrder[j][i]=i;
				//sort starts, keeping track of the original order
				Array.Sort(starts[j],indexOrder[j]);
			}
			// One set per data row, used as a de-duplicating neighbour list: keys are row indices
			// and values are unused nulls. An entry stays null until its row gets a first link.
			Hashtable[] hTbl=new Hashtable[this.data.NumberOfRows];
			
			for(int j=0;j<starts.Length;j++)
			{
				// A bin with a single hit cannot produce a link, so bins with zero or one entry
				// are skipped.
				if(starts[j].Length>1)//only templates with more than one feature
				{
					int lastEnd=-1;
					int lastClus=-1;
					//go over time
					int[] sts=starts[j];
					int[] idxOrd=indexOrder[j];
					int[] cInds=clusterInds[j];
					int[] fInds=featureInds[j];
					

					int firstRight=cInds[idxOrd[0]];
					int firstFInd=fInds[idxOrd[0]];
					//get the end of first featureblock
					int templateI=j;
					// Bins T and above are the reverse strand of template j−T, so the block lookup
					// needs the real template index.
					if(j>=this.templateSequences.Length)
						templateI-=this.templateSequences.Length;//reverse strand entries map back to the same template
					
					com.seqexpress.genome.model.FeatureBlock firstBlock=
						this.templateSequences[templateI].blocks[this.FeatureToUse][firstFInd];
					// lastEnd tracks the furthest end reached by the open run; the run starts with
					// the row of the block with the smallest start.
					lastEnd=firstBlock.TemplateEnd;
					lastClus=firstRight;
					ArrayList vect=new ArrayList();
					vect.Add(firstRight);
					// Walks the remaining blocks in start order; each block either joins the open
					// run or closes it.
					for(int i=1;i<sts.Length;i++)
					{
						int thisRight=cInds[idxOrd[i]];
						int thisFInd=fInds[idxOrd[i]];
						
						// A block ending at or before lastEnd, other than the last one, joins the
						// open run. A block ending past lastEnd, or the final block, moves
						// lastEnd, joins the run and closes it; its start is not compared there,
						// so a block beginning after lastEnd still closes the run with links to
						// the rows before it.
						com.seqexpress.genome.model.FeatureBlock block=
							this.templateSequences[templateI].blocks[this.FeatureToUse][thisFInd];
						//if it is overlapping
						if((block.TemplateStart <= lastEnd)&&!((block.TemplateEnd > lastEnd)||(i+1==sts.Length)))
						{
							vect.Add(thisRight);
						}
						//if it is past or no  more
						if((block.TemplateEnd > lastEnd)||(i+1==sts.Length))
						{
							//remove overlaps and increment
							lastEnd=block.TemplateEnd;
							lastClus=thisRight;
							vect.Add(thisRight);
							// vect holds at least two rows here: the run's opening row plus this
							// one.
							if(vect.Count>1)
							{
								//add links among ALL in vect
								for(int k=0;k<vect.Count-1;k++)
								{
									// Each row is linked both ways to the next entry and the one
									// after it in vect: for rows a,b,c,d the links are a-b, a-c,
									// b-c, b-d and c-d, so a and d stay unlinked. Example: blocks
									// A[10,50] row 1, B[20,30] row 2 and C[40,80] row 3 as the
									// last block give vect 1,2,3 and links 1-2, 1-3 and 2-3.
									int currClus=(int)(vect[k]);
									int nextClus=(int)(vect[k+1]);
									if(hTbl[currClus]==null)
									{
										hTbl[currClus]=new Hashtable();
									}
									if(hTbl[nextClus]==null)hTbl[nextClus]=new Hashtable();
									// The ContainsKey guards are needed because Hashtable.Add
									// throws on a duplicate key; a row that appears twice in
									// succession in vect ends up listed as its own neighbour.
									if(!hTbl[currClus].ContainsKey(nextClus))
									{
										hTbl[currClus].Add(nextClus,null);
									}
									if(!hTbl[nextClus].ContainsKey(currClus))
									{
										hTbl[nextClus].Add(currClus,null);
									}
									// Second-neighbour links; nnextClus gets its set created here
									// because it may not have been touched yet.
									if(k+2<vect.Count)
									{
										int nnextClus=(int)(vect[k+2]);
										if(hTbl[nnextClus]==null)hTbl[nnextClus]=new Hashtable();
										if(!hTbl[currClus].ContainsKey(nnextClus))
										{
											hTbl[currClus].Add(nnextClus,null);
										}
										if(!hTbl[nextClus].ContainsKey(nnextClus))
										{
											hTbl[nextClus].Add(nnextClus,null);
										}
										if(!hTbl[nnextClus].ContainsKey(currClus))
										{
											hTbl[nnextClus].Add(currClus,null);
										}
										if(!hTbl[nnextClus].ContainsKey(nextClus))
										{
											hTbl[nnextClus].Add(nextClus,null);
										}
									}
								}
								
								// The closing block's row opens the next run, so consecutive runs
								// share that row and are linked through it.
								vect=new ArrayList();
								vect.Add(thisRight);
								
							}
						}
					}
				}
			}
			// Links from all templates and both strands have been merged per row; each set is now
			// flattened, in Hashtable key enumeration order, which is not sorted.
			this.connTable=new int[hTbl.Length][];
			for(int i=0;i<hTbl.Length;i++)
			{
				// Rows with no links get an empty array rather than null.
				if(hTbl[i]==null)
					connTable[i]=new int[0];
				else
				{
					connTable[i]=new int[hTbl[i].Keys.Count];
					int k=0;
					foreach(int h in hTbl[i].Keys)
					{
						connTable[i][k++]=h;
					}
				}
			}
		} 
		/// <summary>
		/// Same walk as doDoubleStrandAnalysis but with one bin per template regardless of
		/// TemplateForwardDirection, so forward and reverse blocks on a template are walked
		/// together.
		/// </summary>
		protected void doSingleStrandAnalysis()
		{
			int[][]starts=new int[this.templateSequences.Length][];
			int[][]featureInds=new int[this.templateSequences.Length][];
			int[][]clusterInds=new int[this.templateSequences.Length][];
			int[][]indexOrder=new int[this.templateSequences.Length][];
			ArrayList[] startsArray=new ArrayList[this.templateSequences.Length];
			ArrayList[] fIndsArray=new ArrayList[this.templateSequences.Length];
			ArrayList[] cIndsArray=new ArrayList[this.templateSequences.Length];
			for(int j=0;j<startsArray.Length;j++)
			{
				startsArray[j]=new ArrayList();
				fIndsArray[j]=new ArrayList();
				cIndsArray[j]=new ArrayList();
			}
			for(int j=0;j<this.MappingArray.Length;j++)
			{
				if(this.MappingArray[j]!=null)
				{
					for(int i=0;i<this.MappingArray[j].Length;i++)//go over templatesSequnces
					{
						if(this.MappingArray[j][i]!=null)
						{
							if(this.MappingArray[j][i].Length!=0)
							{
								int[,] comps=this.MappingArray[j][i];
								for(int k=0;k<comps.GetLength(0);k++)
								{
									if(comps[k,0]==this.FeatureToUse)
									{
										com.seqexpress.genome.model.FeatureBlock fB=
											this.templateSequences[i].blocks[FeatureToUse][comps[k,1]];
										// All kept hits for template i go to bin i, whatever the
										// block's direction.
										startsArray[i].Add((int)fB.TemplateStart);
										fIndsArray[i].Add(comps[k,1]);
										cIndsArray[i].Add(j);
									}
								}
							}
						}
					}
				}
			}
			for(int j=0;j<startsArray.Length;j++)
			{
				featureInds[j]=new int[fIndsArray[j].Count];
				starts[j]=new int[startsArray[j].Count];
				clusterInds[j]=new int[cIndsArray[j].Count];
				Array.Copy(fIndsArray[j].ToArray(),featureInds[j],featureInds[j].Length);
				Array.Copy(startsArray[j].ToArray(),starts[j],starts[j].Length);
				Array.Copy(cIndsArray[j].ToArray(),clusterInds[j],clusterInds[j].Length);
				indexOrder[j]=new int[starts[j].Length];
				for(int i=0;i<starts[j].Length;i++)indexOrder[j][i]=i;
				//sort starts, keeping track of the original order
				Array.Sort(starts[j],indexOrder[j]);
			}
			Hashtable[] hTbl=new Hashtable[this.data.NumberOfRows];
			
			for(int j=0;j<starts.Length;j++)//go over templates
			{
				// Unlike the double-strand pass, a bin with one hit is processed; the loop below
				// then has nothing to visit and adds no link.
				if(starts[j].Length==0)continue;
				//start
				int lastEnd=-1;
				int lastClus=-1;
				//go over time
				int[] sts=starts[j];
				int[] idxOrd=indexOrder[j];
				int[] cInds=clusterInds[j];
				int[] fInds=featureInds[j];
				//get the end of first featureblock
				int firstRight=cInds[idxOrd[0]];
				int firstFInd=fInds[idxOrd[0]];
				// Bins map one-to-one to templates, so j indexes templateSequences directly.
				com.seqexpress.genome.model.FeatureBlock firstBlock=
					this.templateSequences[j].blocks[this.FeatureToUse][firstFInd];
				lastEnd=firstBlock.TemplateEnd;
				lastClus=firstRight;
				ArrayList vect=new ArrayList();
				vect.Add(firstRight);
				for(int i=1;i<sts.Length;i++)
				{
					int thisRight=cInds[idxOrd[i]];
					int thisFInd=fInds[idxOrd[i]];

					com.seqexpress.genome.model.FeatureBlock block=
						this.templateSequences[j].blocks[this.FeatureToUse][thisFInd];
					//if it is overlapping
					if((block.TemplateStart <= lastEnd)&&!((block.TemplateEnd > lastEnd)||(i+1==sts.Length)))
					{
						vect.Add(thisRight);
					}
					//if it is past or no  more
					if((block.TemplateEnd > lastEnd)||(i+1==sts.Length))
					{
						//remove overlaps and increment
						lastEnd=block.TemplateEnd;
						lastClus=thisRight;
						vect.Add(thisRight);
						if(vect.Count>1)
						{
							//add links among ALL in vect
							for(int k=0;k<vect.Count-1;k++)
							{
								int currClus=(int)(vect[k]);
								int nextClus=(int)(vect[k+1]);
								if(hTbl[currClus]==null)
								{
									hTbl[currClus]=new Hashtable();
								}
								if(hTbl[nextClus]==null)hTbl[nextClus]=new Hashtable();
								if(!hTbl[currClus].ContainsKey(nextClus))
								{
									hTbl[currClus].Add(nextClus,null);
								}
								if(!hTbl[nextClus].ContainsKey(currClus))
								{
									hTbl[nextClus].Add(currClus,null);
								}
								if(k+2<vect.Count)
								{
									int nnextClus=(int)(vect[k+2]);
									if(hTbl[nnextClus]==null)hTbl[nnextClus]=new Hashtable();
									if(!hTbl[currClus].ContainsKey(nnextClus))
									{
										hTbl[currClus].Add(nnextClus,null);
									}
									if(!hTbl[nextClus].ContainsKey(nnextClus))
									{
										hTbl[nextClus].Add(nnextClus,null);
									}
									if(!hTbl[nnextClus].ContainsKey(currClus))
									{
										hTbl[nnextClus].Add(currClus,null);
									}
									if(!hTbl[nnextClus].ContainsKey(nextClus))
									{
										hTbl[nnextClus].Add(nextClus,null);
									}
								}
							}
							
							// As in the double-strand pass, the closing row starts the next run.
							vect=new ArrayList();
							vect.Add(thisRight);

						}
					}
				}//end for i over the block starts for that template
			}//end for j
			// Replaces connTable with the single-strand result, built the same way.
			this.connTable=new int[hTbl.Length][];
			for(int i=0;i<hTbl.Length;i++)
			{
				if(hTbl[i]==null)
					connTable[i]=new int[0];
				else
				{
					connTable[i]=new int[hTbl[i].Keys.Count];
					int k=0;
					foreach(int h in hTbl[i].Keys)
					{
						connTable[i][k++]=h;
					}
				}
			}
		}
	}
}
