/*
 * Reads tab-separated tag tables, in which each line holds a cluster number, a tag and that tag's
 * terms, and measures how often the same tag carries the same terms across several tables.
 * doAnalysis parses one table at a time into per-tag bit sets and hands them to printHeadLines,
 * which tallies, per number of tables, term hits confirmed or not by a deserialized concept cache
 * and prints counts and probabilities from calcProb. doAnalysis1 instead keeps every table in
 * memory, scores tags pairwise and writes a summary file. aMain reads the table list with
 * parseStartupFile and runs doAnalysis.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Text;

namespace com.elvanex
{
	/// <summary>
	/// Compares tag tables and scores how consistently tags share functional terms.
	/// </summary>
	public class ParseCompareTables
	{
		/// <summary>
		/// Running tally for one name: plus counts confirmed hits, minus unconfirmed ones, and the
		/// written score is plus minus minus.
		/// </summary>
		public class TagScore
		{
			public string name;
			public int plus;
			public int minus;
		}
		/// <summary>
		/// Lookups built by parseIt for one table, keyed by cluster number or by tag.
		/// </summary>
		public class TagTable
		{
			public Hashtable clusterToTagTable;
			public Hashtable tagToTermTable;
			public Hashtable tagToClusterTable;
			
		}

		/// <summary>
		/// Per-tag counters filled by doAnalysis1; printOverAll reuses score as a plain counter.
		/// </summary>
		public class TagInfo
		{
			public int score;
			public int facetScore;
			public int geneScore;
			public int geneFacetScore;
			public int matchedConcept;
			public int unmatchedConcepts;
			public int ontUnmatches;
			public int ontMatches;
			public int noClusters;
			public Hashtable completeScores;
		}

		/// <summary>
		/// Limits deserialization of the concept cache to Hashtable, string, string[] and object[];
		/// any other type, or a name that does not resolve, raises SerializationException.
		/// </summary>
		private sealed class ConceptCacheBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				Type type = Type.GetType(typeName + ", " + assemblyName, false);
				if (type == typeof(Hashtable) || type == typeof(string) || type == typeof(string[]) || type == typeof(object[]))
					return type;
				throw new SerializationException("Unexpected type in concept cache: " + typeName);
			}
		}

		/// <summary>
		/// Table file names to compare; a bit's position in the per-tag BitArrays is the index into
		/// this array.
		/// </summary>
		public string conceptFile;
		public string[] tagTables;
		public string filename;
		/// <summary>
		/// Maps a tag to a string[] of accepted terms, or is null when the cache file is absent or
		/// unreadable.
		/// </summary>
		public Hashtable conceptCache;
		public bool doGenes=false;
		public bool doConcept=false;
		/// <summary>
		/// A tag is written by doAnalysis1 only when its pairwise score is strictly greater than
		/// this value.
		/// </summary>
		public int cuttOff=3;
		public bool DEBUG = false;
		/// <summary>
		/// -1 turns off the five dump files in printHeadLines; otherwise only hits found in at
		/// least DumpNo+1 tables are dumped.
		/// </summary>
		public int DumpNo = -1;
	
		/// <summary>
		/// doConcept mirrors whether a concept cache could be loaded, so doAnalysis1 skips its
		/// concept pass when the cache is null.
		/// </summary>
		public ParseCompareTables(string[] tTables, string conceptName, string fname)
		{
			tagTables = tTables;
			filename = fname;
			conceptCache = getConceptCache(conceptName);
			if (conceptCache==null)
					doConcept = false;
			else
				doConcept = true;

		}
		/// <summary>
		/// Returns null when the file is missing or when opening or deserializing throws, since
		/// every exception is caught and only closes the stream.
		/// </summary>
		public Hashtable getConceptCache(string cacheName)
		{
			Stream stream= null;

			Hashtable returnable = null;
			if (File.Exists(cacheName))
			{
				try 
				{
					stream=File.Open(cacheName, FileMode.Open);
					BinaryFormatter bin = new BinaryFormatter();
					bin.Binder = new ConceptCacheBinder();
					returnable = (Hashtable)bin.Deserialize(stream);
					stream.Close();
				} 
				catch (Exception e )
				{
					if (stream != null)
						stream.Close();
				}
			}
			return (returnable);
		}
		/// <summary>
		/// Tables are parsed one at a time and released before the next, so only the merged results
		/// and the term-to-id map stay in memory. Results are split into four Hashtables by the
		/// tag's first letter: A, C, G and anything else.
		/// </summary>
		public void doAnalysis()
		{
			Hashtable[] allresults = new Hashtable[4];
			for (int i=0;	i<allresults.Length;i++)
				allresults[i] = new Hashtable();

			// Assigns each distinct term a sequential id string on first sight ("0", "1", ...), so
			// per-tag maps key by short ids; printHeadLines inverts it to recover term text.
			Hashtable ontKey = new Hashtable();
			int ontoCnt = 0;
	
			for (int i=0;	i<tagTables.Length;i++)
			{
				TagTable table = parseIt(tagTables[i]);
				//Remove the clusters that contain no works
				ArrayList repeat = new ArrayList();
				// Tags in clusters holding more than 999 tags are gathered here and dropped from
				// the term table below.
				foreach (int cluster in table.clusterToTagTable.Keys)
				{
					ArrayList subRows = (ArrayList)table.clusterToTagTable[cluster];
					if (subRows.Count>999)
						repeat.AddRange(subRows);
				}
				// The cluster maps are no longer needed once oversized clusters are known, so they
				// are released before forcing collections.
				table.clusterToTagTable=null;
				table.tagToClusterTable=null;
				System.GC.Collect();
				Thread.Sleep(0);
				System.GC.Collect();
				Thread.Sleep(0);
				foreach (string tag in repeat)
					table.tagToTermTable.Remove(tag);

				// Tags with no terms left after parseIt's filtering are removed, so every tag
				// reaching the grouping loop has at least one term.
				repeat = new ArrayList();
				foreach (string tag in table.tagToTermTable.Keys)
				{
					string[] terms = (string[])table.tagToTermTable[tag];
					if (terms==null || terms.Length==0)
					   repeat.Add(tag);
				}
				foreach(string tag in repeat)
					table.tagToTermTable.Remove(tag);
				foreach (string tag in table.tagToTermTable.Keys)
				{
					Hashtable insertHere = null;
					if (tag.StartsWith("A"))
						insertHere = allresults[0];
					else if (tag.StartsWith("C"))
						insertHere = allresults[1];
					else if (tag.StartsWith("G"))
						insertHere = allresults[2];
					else 
						insertHere = allresults[3];

					Hashtable perTagResults=null;
					bool insertItIn = false;
					// A tag seen in an earlier table reuses its map, so bits from several tables
					// accumulate in the same BitArray.
					if (insertHere.ContainsKey(tag))
						perTagResults = (Hashtable)insertHere[tag];
					else
					{
						perTagResults = new Hashtable();
						insertItIn=true;
					}
					string[] terms = (string[])table.tagToTermTable[tag];
					for (int dex=0;dex<terms.Length;dex++)
					{
						string str2=null;
						if (ontKey.ContainsKey(terms[dex]))
							str2 = (string)ontKey[terms[dex]];
						else
						{
							str2 = ontoCnt.ToString();
							ontoCnt++;					
							ontKey.Add(terms[dex], str2);
						}
						if (!perTagResults.ContainsKey(str2))
						{
							// One bit per table; bit i set means this tag carried this term in
							// table i.
							perTagResults.Add(str2, new BitArray(tagTables.Length));
						}
						BitArray tt = (BitArray)perTagResults[str2];
						tt[i]=true;
					}
					// Only maps created in this pass are added; earlier ones are already stored
					// and updated in place.
					if (insertItIn && perTagResults.Count!=0)
						if (!insertHere.ContainsKey(tag))
							insertHere.Add(tag, perTagResults);
				}
				table.tagToTermTable=null;
				table=null;
				System.Console.WriteLine("stage 1 {0}", i);
				System.GC.Collect();
				Thread.Sleep(0);
				System.GC.Collect();
				Thread.Sleep(0);
			}
			System.Console.WriteLine("stage 2");
			printHeadLines(allresults, tagTables.Length, ontKey);
		}
		/// <summary>
		/// For each tag-term pair, total is the number of tables with the bit set minus one, used
		/// as an index into results, errors and noOnt. A pair is a true positive when the term text
		/// is in the concept cache's list for the tag, a false positive when the tag has a list
		/// without it, and counted in noOnt when the tag has no list.
		/// </summary>
		public void printHeadLines(Hashtable[] allresults, int dims, Hashtable ontKey1)
		{
			int[] results = new int[dims];
			int[] errors = new int[dims];
			Hashtable posOntologies = new Hashtable();
			Hashtable confidentAccep = new Hashtable();
			int[] depth = new int[dims];
			Hashtable ontKey = new Hashtable();
			// Inverts term-to-id into id-to-term so the bit sets' keys can be turned back into
			// term text.
			foreach (string str in ontKey1.Keys)
				ontKey.Add(ontKey1[str], str);
			ontKey1=null;
			int[] noOnt = new int[dims]; // contains the number that doesnt have any ont results
			int skippedOnt=0;
			int totalChecks = 0;
			Hashtable onts = new Hashtable();
			ArrayList subList = new ArrayList();
			TextWriter writer =null;
			TextWriter writer1 = null;
			TextWriter writer2 = null;
			TextWriter writer3 = null;
			TextWriter writer4 = null;
			// Dump files are named from filename plus a suffix: confirmed hits, unconfirmed hits,
			// all hits, per-tag scores and per-term scores.
			if (DumpNo!=-1)
			{
				writer = File.CreateText(filename+"_trueTags.txt");
				writer1 = File.CreateText(filename+"_falseTags.txt");
				writer2 = File.CreateText(filename+"_allTags.txt");
				writer3 = File.CreateText(filename+"_scoreTags.txt");
				writer4 = File.CreateText(filename+"_scoreOntologies.txt");
			}
			for (int i=0;i<allresults.Length;i++)
			{
				Hashtable sometable = allresults[i];
				foreach(string tag in sometable.Keys)
				{
					Hashtable res = (Hashtable)sometable[tag];
					if (res==null)
						Console.WriteLine("woof");
					else
					foreach(string ont in res.Keys)
					{
						string ontologyString = (string)ontKey[ont];
						totalChecks++;
						BitArray bitColl = (BitArray)res[ont];
						int total = -1;
						string[] confidentOntologies = conceptCache == null ? null : (string[])conceptCache[tag];
						int totalConfident=0;
						if (confidentOntologies!=null)
							totalConfident = confidentOntologies.Length;
					   for(int j=0;j<bitColl.Length;j++)
						   if (bitColl[j])
						   {
							   // depth[j] counts tag-term pairs present in table j; divided by
							   // totalChecks it becomes table j's share of all pairs.
							   depth[j]++;
							   total++;
						   }
						if (total==-1)
							skippedOnt++;
						else
						{
							// Example: with DumpNo 2 only pairs with total 2 or more, that is
							// found in three or more tables, are written.
							if (DumpNo!=-1 && total>=DumpNo)
							{
								writer2.WriteLine(tag+"\t"+total+"\t"+ontologyString);
							}
							bool tmpPos = false;
							//Found out if this is a true positive

							if (confidentOntologies!=null)
							{
								for (int j=0;j<confidentOntologies.Length;j++)
									if (ontologyString.Equals(confidentOntologies[j]) )
									{
										tmpPos=true;
										break;
									}
						
								if (tmpPos)
								{
									// a True positive
									results[total]++;
									if (DumpNo!=-1 && total>=DumpNo)
									{
										writer.WriteLine(tag+"\t"+total+"\t"+ontologyString);
										//OK lets score these ontology terms as well
										TagScore score1=null;
										// Per-tag and per-term tallies are updated only inside the
										// dump condition, so they cover just the dumped pairs.
										if (posOntologies.ContainsKey(tag))
										{
											score1 = (TagScore)posOntologies[tag];
											score1.plus++;
										}
										else
										{
											score1 = new TagScore();
											score1.name = tag;
											score1.plus++;
											posOntologies.Add(tag, score1);
										}
										if (confidentAccep.ContainsKey(ontologyString))
										{
											score1 = (TagScore)confidentAccep[ontologyString];
											score1.plus++;
										}
										else
										{
											score1=new TagScore();
											score1.name=ontologyString;
											score1.plus++;
											confidentAccep.Add(ontologyString, score1);
										}
									}
								}
								else
								{
									if (DumpNo!=-1 && total>=DumpNo)
									{
										writer1.WriteLine(tag+"\t"+total+"\t"+ontologyString);
										TagScore score1=null;
										if (posOntologies.ContainsKey(tag))
										{
											score1 = (TagScore)posOntologies[tag];
											score1.minus++;
										}
										else
										{
											score1 = new TagScore();
											score1.name = tag;
											score1.minus++;
											posOntologies.Add(tag, score1);
										}
										if (confidentAccep.ContainsKey(ontologyString))
										{
											score1 = (TagScore)confidentAccep[ontologyString];
											score1.minus++;
										}
										else
										{
											score1=new TagScore();
											score1.name=ontologyString;
											score1.minus++;
											confidentAccep.Add(ontologyString, score1);
										}
									
									}
									//a False Positive
									errors[total]++;
										
								}
							}
							else
								noOnt[total]++;
						}
					}
				}
			
			}
			// The writers are only opened when DumpNo is not -1, so closing them is guarded by the
			// same test.
			if (DumpNo!=-1)
			{
				foreach (string str in posOntologies.Keys)
				{
					TagScore sc = (TagScore)posOntologies[str];
					writer3.WriteLine(sc.name+"\t"+(sc.plus-sc.minus)+"\t"+sc.plus+"\t"+sc.minus);
				}
				foreach (string str in confidentAccep.Keys)
				{
					TagScore sc = (TagScore)confidentAccep[str];
					writer4.WriteLine(sc.name+"\t"+(sc.plus-sc.minus)+"\t"+sc.plus+"\t"+sc.minus);
				}
				writer3.Flush();
				writer3.Close();
				writer4.Flush();
				writer4.Close();
				writer.Flush();
				writer.Close();
				writer1.Flush();
				writer1.Close();
				writer2.Flush();
				writer2.Close();
			}
			// Totals are doubles so the proportions below use floating division; a zero total
			// yields NaN or infinity instead of throwing.
			double total1=0;
			double total2=0;
			double total3=0;
			
			Console.Write("Results:");
			for (int i=0;i<results.Length;i++)
			{
				Console.Write("\t"+results[i]);
				total1+=results[i];
			}
			Console.Write(Environment.NewLine);
			Console.Write("Errors:");
			for (int i=0;i<errors.Length;i++)
			{
				Console.Write("\t"+errors[i]);
				total2+=errors[i];
			}
			Console.Write(Environment.NewLine);
			Console.Write("Total:");
			// Each column is the number of pairs found in exactly i+1 tables, confirmed or not.
			for (int i=0;i<errors.Length;i++)
			{
				total3+=results[i]+errors[i];
				Console.Write("\t"+(results[i]+errors[i]));
			}
			Console.Write(Environment.NewLine);
			Console.WriteLine("Proportions");
			Console.Write("Results:");
			for (int i=0;i<errors.Length;i++)
			{
				Console.Write("\t"+(results[i]/total1));
			}
			Console.Write(Environment.NewLine);
			Console.Write("Errors:");
			for (int i=0;i<errors.Length;i++)
			{
				Console.Write("\t"+(errors[i]/total2));
			}
			Console.Write(Environment.NewLine);

			Console.Write("Total:");
			for (int i=0;i<errors.Length;i++)
			{
				Console.Write("\t"+(((double)results[i]+(double)errors[i])/total3));
			}
			Console.Write(Environment.NewLine);

			double[] prob = new double[dims];
			double[] prob1 = new double[dims];
			double[] prob2 = new double[dims];
			double[] prob4 = new double[dims];
			double[] prob5 = new double[dims];
			// Example: two tables with depth {6,4} and totalChecks 8 give prob4 {0.75, 0.5}.
			for (int i=0;i<dims;i++)
			{
				prob4[i] = (double)depth[i]/(double)totalChecks;
			}
			double[] newprob = new double[prob2.Length];
			double total4=0;
			// Starts at 1 and writes from index 1, so newprob[i] holds the chance of appearing in
			// exactly i+1 tables. total4 sums these values, so index 0 gets 1 minus their
			// sum.
			for (int i=1;i<prob4.Length;i++)
			{
				newprob[i] = calcProb(i+1, prob4);
				total4 += newprob[i];
			}
			newprob[0] = 1-total4;
			prob4 = newprob;
			
			Console.Write("Prob2:");
			for (int i=0;i<errors.Length;i++)
				Console.Write("\t"+calcProb(i+1, prob4));
			Console.Write(Environment.NewLine);
		}
		/// <summary>
		/// Returns the probability that exactly no of the independent events with chances probs
		/// occur. It steps data through every ascending choice of no indices, multiplying p for
		/// chosen indices and 1-p for the others, and sums the products. Example: probs {0.5, 0.5},
		/// no 1: choices {0} and {1} each give 0.25, total 0.5. With no 0 the single product of all
		/// 1-p values is returned.
		/// </summary>
		public double calcProb(int no, double[] probs)
		{
			bool survivor=true;
			int total = probs.Length;
			bool[] collect = new bool[probs.Length];
			int[] data = new int[no];
			for (int i=0;i<no;i++)
				data[i]=i;
			double totalProb=0;
			while (survivor)
			{
				for (int i=0;i<total;i++)
				{
					collect[i]=false;

				}
				for (int i=0;i<no;i++)
					collect[data[i]]=true;
				double totalSum=1;
				for (int i=0;i<probs.Length;i++)
				{
					if (collect[i])
						totalSum*=probs[i];
					else
						totalSum*=1-probs[i];
				}
				totalProb+=totalSum;
				survivor=false;
				// Advances the combination like an odometer: the rightmost index that can still
				// grow is incremented and the indices after it are reset to consecutive values;
				// when none can grow, survivor stays false and the loop ends. Example with 3
				// events and no 2: {0,1}, {0,2}, {1,2}.
				for (int i=no-1;i>=0;i--)
				{
				
					data[i]++;
					if (data[i]>(total-no)+i)
					{
					}
					else
					{
						for (int j=i+1;j<no;j++)
						{
							data[j]=data[j-1]+1;
						}
						
						survivor=true;
						break;
					}
				
				}
				
			}
			return totalProb;
		}


		/// <summary>
		/// Parses all tables up front, then scores tags by comparing every pair of tables i&lt;j,
		/// n*(n-1)/2 pairs for n tables. Writes the summary to filename and returns the tags whose
		/// score exceeds cuttOff.
		/// </summary>
		public Hashtable doAnalysis1()
		{

			TagTable[] tables = new TagTable[tagTables.Length];
			for (int i=0;i<tables.Length;i++)
				tables[i] = parseIt(tagTables[i]);
			
			Hashtable completeTable = new Hashtable();
			Hashtable results = new Hashtable();

			int totalTerms = 0;
			int totalTermMatches = 0;
			int totalClusters = 0;
			int totalClusterMatches=0;
			// For each table, a tag with both terms and cached concepts counts how many concepts
			// appear among its terms. Per concept, results records whether it was matched; per
			// tag, completeTable records one match or unmatch per table plus matched and unmatched
			// concept totals.
			if (doConcept)
			{
				for (int i=0;i<tagTables.Length;i++)
				{
					foreach(string tag in tables[i].tagToTermTable.Keys)
					{
						if (conceptCache.ContainsKey(tag))
						{
							string[] features = (string[])tables[i].tagToTermTable[tag];
							if (features!=null && features.Length!=0)
							{
								string[] concepts = (string[])conceptCache[tag];
								if (concepts!=null && concepts.Length!=0)
								{
									//find out # of matches for this term
									int matches = 0;
									for (int j=0;j<concepts.Length;j++)
									{
										bool matchPassing=false;
										for (int z=0;z<features.Length;z++)
											if (concepts[j].Equals(features[z]))
										{
											matches++;
											matchPassing=true;
											break;
										}
										// correct number of onology matches for this term
										TagInfo tagInfo=null;
										if (results.ContainsKey(concepts[j]))
											tagInfo = (TagInfo)results[concepts[j]];
										else
										{
											tagInfo = new TagInfo();
											results.Add(concepts[j], tagInfo);
										}
										if (matchPassing)
											tagInfo.ontMatches++;
										else
											tagInfo.ontUnmatches++;
									}
									if (completeTable.ContainsKey(tag))
									{
										TagInfo tagInfo= (TagInfo)completeTable[tag];
										if (matches!=0)
											tagInfo.ontMatches++;
										else
											tagInfo.ontUnmatches++;
										tagInfo.matchedConcept+=matches;
										tagInfo.unmatchedConcepts+=concepts.Length-matches;
									}
									else
									{
										TagInfo tagInfo= new TagInfo();
										if (matches!=0)
											tagInfo.ontMatches++;
										else
											tagInfo.ontUnmatches++;
										tagInfo.matchedConcept+=matches;
										tagInfo.unmatchedConcepts+=concepts.Length-matches;
										completeTable.Add(tag, tagInfo);
									}
							
								}
							}
						}
					}
				
				
				
				}
			
			}
			// geneScore counts table pairs where the tag's two clusters share at least one tag;
			// geneFacetScore adds how many tags of the first cluster appear in the second.
			for (int i=0; i< tagTables.Length-1;i++)
			{
				for (int j=i+1;j<tagTables.Length;j++)
				{
					System.Console.WriteLine("Comparing {0} against {1}",i,j);
					if (doGenes)
						foreach(string tag in tables[i].tagToClusterTable.Keys)
					{
						if (tables[j].tagToClusterTable.ContainsKey(tag))
						{
							int first=(int)(tables[i].tagToClusterTable[tag]);
							int second =(int)(tables[j].tagToClusterTable[tag]);
							//Need to find the number of matches for this gene
							//find # of feature matches
							int totalFeatures=0;
							ArrayList firstset = (ArrayList)(tables[i].clusterToTagTable[first]);
							ArrayList secondset = (ArrayList)(tables[j].clusterToTagTable[second]);
							for (int k=0;k<firstset.Count;k++)
							{
								for (int p=0;p<secondset.Count;p++)
								{
									if (firstset[k].Equals(secondset[p]))
									{
										totalFeatures++;
										break;
									}
								}
							}
							if (totalFeatures!=0)
							{
								TagInfo result;
								if (completeTable.ContainsKey(tag))
								{
									result = (TagInfo)completeTable[tag];
									result.geneScore++;
									result.geneFacetScore+=totalFeatures;
									totalClusters++;
									totalClusterMatches+=totalFeatures;
								}
								else
								{
									result = new TagInfo();
									result.geneScore=1;
									result.geneFacetScore=totalFeatures;
									completeTable.Add(tag, result);
									totalClusters++;
									totalClusterMatches+=totalFeatures;
								}


							}
							
						}
					}
					System.Console.WriteLine("Comparing for ontology");
					// score counts table pairs in which the tag shares at least one term;
					// facetScore adds, for each pair, how many of table i's terms occur in table
					// j's list. Example: a tag sharing terms in every pair of four tables scores
					// 6.
					foreach (string tag in tables[i].tagToTermTable.Keys)
					{
						if (tables[j].tagToTermTable.ContainsKey(tag))
						{
							string[] terms = (string[])tables[i].tagToTermTable[tag];
							string[] terms1 = (string[])tables[j].tagToTermTable[tag];
							int totalFeatures=0;
							for (int k=0;k<terms.Length;k++)
							{
								for (int p=0;p<terms1.Length;p++)
								{
									if (terms[k].Equals(terms1[p]))
									{
										totalFeatures++;
										break;
									}
								}
							}						

							if (totalFeatures!=0)
							{
								TagInfo result;
								if (completeTable.ContainsKey(tag))
								{
									result = (TagInfo)completeTable[tag];
									result.score++;
									result.facetScore+=totalFeatures;
									totalTerms++;
									totalTermMatches+=totalFeatures;
								}
								else
								{
									result = new TagInfo();
									result.score=1;
									result.facetScore=totalFeatures;
									completeTable.Add(tag, result);
									totalTerms++;
									totalTermMatches+=totalFeatures;
								}
							
							}



						}
				
					}
				}
			
			
			}
			TextWriter outputfile =File.CreateText(filename);
			ArrayList failed= new ArrayList();
			int sumOntologyTerms=0;
			int sumGeneScores=0;
			int sumFacetScores=0;
			int sumGeneFacetScores=0;
			int sumOntUnmatches=0;
			int sumOntMatches=0;
			int sumClusterConcept=0;
			int sumUnmatchedClusters=0;
			// With a cache loaded, the file starts with the term count and one line per concept
			// giving its matched and unmatched counts.
			if (doConcept)
			{	outputfile.WriteLine("Number terms = "+results.Count);
				foreach(string tag in results.Keys)
				{
					TagInfo info = (TagInfo)results[tag];
					outputfile.WriteLine(tag+"\t"+info.ontMatches+"\t"+info.ontUnmatches);
				}
			}
			// Each kept tag's line holds score, facetScore, ontMatches, ontUnmatches,
			// matchedConcept, unmatchedConcepts, geneScore and geneFacetScore, tab-separated.
			foreach(string tag in completeTable.Keys)
			{
				TagInfo info = (TagInfo)completeTable[tag];
				if (info.score>cuttOff)
				{
					outputfile.WriteLine(tag+"\t"+info.score+"\t"+info.facetScore+"\t"+
						info.ontMatches+"\t"+info.ontUnmatches+"\t"+info.matchedConcept+"\t"+info.unmatchedConcepts
						+"\t"+info.geneScore+"\t"+info.geneFacetScore);
					sumOntologyTerms+=info.score;
					sumGeneScores+=info.geneScore;
					sumFacetScores+=info.facetScore;
					sumGeneFacetScores+=info.geneFacetScore;
					sumOntUnmatches+=info.ontUnmatches;
					sumOntMatches+=info.ontMatches;
					sumClusterConcept+=info.matchedConcept;
					sumUnmatchedClusters+=info.unmatchedConcepts;


				}
				else
					failed.Add(tag);
			}
			// One summary line sums the columns over kept tags only, while Total counts every tag
			// scored.
			outputfile.Write("Total = "+completeTable.Count);
			outputfile.Write("\tScore = "+sumOntologyTerms+"\tTotal = "+sumFacetScores);
			outputfile.Write("\tPosOnt = "+sumOntMatches+"\tPosOntTotal = "+sumClusterConcept);
			outputfile.Write("\tNegOnt = "+sumOntUnmatches+"\tNegOntTotal = "+sumUnmatchedClusters);
			outputfile.Write("\tGene = "+sumGeneScores+"\tGeneTotal = "+sumGeneFacetScores);
			outputfile.Write(Environment.NewLine);
			
			// Tags at or below cuttOff are removed after writing, so the returned table holds only
			// kept tags.
			for (int i=0;i<failed.Count;i++)
				completeTable.Remove(failed[i]);

			outputfile.Flush();
			outputfile.Close();
			return (completeTable);
		}
		/// <summary>
		/// This parses the tag table returned by the annotation pipeline.
		/// The structure contains
		/// <ul>
		/// <li>Gene Cluster (String)</li>
		/// <li>Tag ID (String)</li>
		/// <li>Functional term (String) repeated multiple times </li>
		/// </ul>
		/// This function returns a TagTable structure containing the
		/// three important hashtable items
		/// <ul>
		/// <li>clusterToTagTable: mapping of cluster number to ArrayList of Tag IDs</li>
		/// <li>tagToTermTable: mapping of Tag IDs to functional term arrays</li>
		/// <li>tagToClusterTable: mapping of Tag ID to cluster ID</li>
		/// </ul>
		/// </summary>
		/// <param name="fileName">The name of Tag table file</param>
		/// <returns></returns>
		public TagTable parseIt(string fileName)
		{
			// Terms equal to any of these eight strings are dropped from every row.
			string[] features = new string[8];
			features[0] = "0003674";
			features[1] = "0008150";
			features[2] = "0005575";
			features[3] = "0008369";
			features[4] = "0005554";
			features[5] = "0008371";
			features[6] = "0008372";
			features[7] = "0000004";
			// Reading stops at end of file or at the first empty line. A non-numeric first column
			// makes int.Parse throw, and a tag repeated in one file makes Hashtable.Add throw.
			StreamReader reader= File.OpenText(fileName);
			TagTable returnTable = new TagTable();
			returnTable.clusterToTagTable  = new Hashtable();
			returnTable.tagToTermTable = new Hashtable();
			returnTable.tagToClusterTable = new Hashtable();

			int lineCount=0;
				
			bool success =true;
			while(success)
			{
				string line = reader.ReadLine(); //read a line
				lineCount++;
				if (line=="" || line==null)
					success = false;
				else
				{
					//tokenize record
					ArrayList row = new ArrayList();
					foreach (string tok in line.Split('\t'))
						row.Add(tok);
					int cluster = int.Parse(row[0].ToString());
					string tag = row[1].ToString();
					ArrayList rejoiceit = new ArrayList();
					for (int i=2;i<row.Count;i++)
					{
						bool pass = false;
						for (int j=0;j<features.Length;j++)
							if (row[i].Equals(features[j]))
						{
							pass = true; break;
						}
						if (!pass)
						{
							rejoiceit.Add(row[i]);
						}
					}
					string[] terms = new string[rejoiceit.Count];
					for (int i=0;i<rejoiceit.Count;i++)
					{
						terms[i] = rejoiceit[i].ToString();
					}
				
					// Each cluster maps to the list of tags listed under it, in file order.
					if (!returnTable.clusterToTagTable.ContainsKey(cluster))
						returnTable.clusterToTagTable.Add(cluster, new ArrayList());
					ArrayList tagTable = (ArrayList)returnTable.clusterToTagTable[cluster];
					tagTable.Add(tag);
					returnTable.tagToTermTable.Add(tag, terms);
				}
			}
			reader.Close();
			return (returnTable);
		}
		/// <summary>
		/// Every tab-separated field of every line before the first empty line becomes one entry,
		/// so table names may be spread over several lines.
		/// </summary>
		public static string[] parseStartupFile(string fileName)
		{
			StreamReader reader = File.OpenText(fileName);
			bool success = true;
			ArrayList dim = new ArrayList();
			string line;
			while (success)
			{
				line = reader.ReadLine();
				if (line==""|| line==null)
					success = false;
				else
				{
					foreach (string insert in line.Split('\t'))
						dim.Add(insert);

				}
			}
			String[] result = new String[dim.Count];

			Array.Copy(dim.ToArray(),0,result,0,result.Length);
			return result;
		}

		/// <summary>
		/// For each key present in any table, builds a pattern with one letter per table, t if
		/// present and f if not, and counts keys per pattern. Example: with three tables, a key in
		/// the first and third gives "tft".
		/// </summary>
		public static void printOverAll(Hashtable[] scores)
		{
			Hashtable combo = new Hashtable();
			Hashtable uniqID = new Hashtable();
			for (int i=0;i<scores.Length;i++)
			{
				foreach (string key in scores[i].Keys)
				{
					if (!uniqID.ContainsKey(key))
						uniqID.Add(key, null);
				}
			}
			foreach (string uniq in uniqID.Keys)
			{
				StringBuilder sb = new StringBuilder();
				for (int i=0;i<scores.Length;i++)
				if (scores[i].ContainsKey(uniq))
				{
					sb.Append("t");
				}
				else
					sb.Append("f");

				string str = sb.ToString();

				if (combo.ContainsKey(str))
				{
					TagInfo at = (TagInfo)combo[str];
					at.score++;
				}
				else
				{
					TagInfo at = new TagInfo();
					at.score=1;
					combo.Add(str, at);
				}


			}
			foreach (string uniq1 in combo.Keys)
			{
				TagInfo at = (TagInfo)combo[uniq1];
				Console.WriteLine(uniq1+"\t"+at.score);
			}
		}

		/// <summary>
		/// With no arguments, fixed paths are used and DumpNo is 2. Otherwise args[0] is the
		/// concept cache, args[1] the file listing tables and the result base name, and an optional
		/// args[2] sets DumpNo.
		/// </summary>
		public static void aMain(string[] args)
		{
			Console.WriteLine("Generate Histograms Starting");
			string[] result = null;
			ParseCompareTables thisPCT;
			if (args.Length==0)
			{
				result = parseStartupFile("c:\\dummyCompareFile.txt");
				thisPCT= new ParseCompareTables(result, "examplesage_concept_cache.ser",  
					"c:\\dummyCompareFile.txt_result.txt");
				thisPCT.DumpNo = 2;
				thisPCT.doAnalysis();
			}
			else
			{
				result= parseStartupFile(args[1]);
				thisPCT = new ParseCompareTables(result, args[0], 
					args[1]+"_result.txt");
				if (args.Length>2)
				{
					try
					{
						// Parsed as short, so a value outside that range or a non-number prints a
						// message and leaves DumpNo at -1.
						int n = short.Parse(args[2]);
						thisPCT.DumpNo = n;
						Console.WriteLine("Dumping at "+n);
					}
					catch (Exception e)
					{
						Console.WriteLine("Do not understande third argument");
					}

				}
				else
					Console.WriteLine("No dumping limit specified lenght="+args.Length);

				thisPCT.doAnalysis();
				Thread.Sleep(0);
				System.GC.Collect();
				Thread.Sleep(0);
			}		
		}


	}
}
