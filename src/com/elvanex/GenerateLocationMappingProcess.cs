/*
 * Builds, on its own thread, a map from each array row to the places where blocks of one feature
 * type sit in the template sequences. Row names are first turned into target names, one-to-one
 * when both databases match, otherwise by relationship lookups in batches of 100. A table from
 * target name to (template, track, block) triples is then built from every track whose feature
 * name matches, and each row's names are looked up in it. Results go to GeneToFeatureArray, and
 * the run ends Stopped, or Failed on an exception, returning early at its checks once Aborted.
 */
using System;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;
using System.Collections;

using com.seqexpress.genome.model;


using com.elvanex.model;
using com.elvanex.command;
using com.elvanex.process;

namespace com.elvanex
{
	/// <summary>
	/// Maps array row ids to the locations of a feature type in the template sequences.
	/// </summary>
	public class GenerateLocationMappingProcess: com.elvanex.process.ProcessState
	{
		/// <summary>
		/// Indexed [row][template][k, 0 or 1], holding the track index and block index of each
		/// matching block; a row whose names match nothing stays null.
		/// </summary>
		public int[][][,] GeneToFeatureArray;
		public int[,] FeatureToGeneArray;

		private string[] RowNames;
		private string startDb;
		private string stopDb;
		private string featureName;
		public TemplateSequence[] templates;
		public GenerateLocationMappingProcess(string[] rowNames, string iddbname, string mappingdb, string featuretype, TemplateSequence[] temp){
			RowNames = rowNames;
			startDb = iddbname;
			stopDb=mappingdb;
			featureName = featuretype;
			templates = temp;
			Id = "LOCATIONMAPPINGPROCESS";
			DisplayName = "Map feature locations to array ids";
			// doAnalysis runs only when this thread is started.
			AssociatedThread = new Thread( new ThreadStart(this.doAnalysis) );
			AssociatedThread.Name = "LOCATIONMAPPINGPROCESS";
		}

		public void doAnalysis(){
			try{
				if(currentState==States.Aborted)return;
				int STEP=100;

				ArrayList arr = new ArrayList();
				//fill in arrays with a mapping of the seqids
				if(startDb.Equals(stopDb)){
					for(int i=0; i<RowNames.Length; i++){
						arr.Add( new string[]{RowNames[i]} );
					}
				}else {
					for(int i=0; i<RowNames.Length; i+=STEP){
						if(currentState==States.Aborted)return;
						// The last batch may be shorter: with 250 rows, batches start at 0, 100
						// and 200, and the last copies 50 names.
						int len=STEP;
						if(i+STEP> RowNames.Length){
							len=RowNames.Length-i;
						}
						string[] arrnames = new String[len];
						Array.Copy(RowNames, i, arrnames, 0, len);
						ComplexRelationship rel = CommandObjectManager.getHandle().getConnection().getRelationship(arrnames, startDb, stopDb);
						for(int j=0; j<rel.target.Length; j++)arr.Add(rel.target[j]);
					}
				}

				if(currentState==States.Aborted)return;

				//create a hashtable of feature names to their positions in the templates
				Hashtable allNames = new Hashtable();
				for(int i=0; i<templates.Length; i++){
					for(int j=0; j<templates[i].blockTracks.Length; j++){
						if(templates[i].blockTracks[j].FeatureName.Equals(featureName)){
							for(int k=0; k<templates[i].blocks[j].Length; k++){
								// A target name found in several blocks or templates collects
								// every location in one list.
								if(!allNames.ContainsKey( templates[i].blocks[j][k].TargetName ))allNames.Add(templates[i].blocks[j][k].TargetName, new ArrayList());
								ArrayList cur = (ArrayList) allNames[ templates[i].blocks[j][k].TargetName ];
								cur.Add(new int[]{i,j,k});
							}
						}
					}
				}		
				GeneToFeatureArray = new int[RowNames.Length][][,];
				//go through all rows
				for(int i=0; i<RowNames.Length; i++){
					ArrayList res = new ArrayList();
					ArrayList[] templorder = new ArrayList[templates.Length];
					// arr[i] is taken as row i's names, so arr needs one entry per row, in row
					// order.
					string[] mapnames = (string[]) arr[i];
					foreach(string targName in mapnames){
						if(allNames.ContainsKey(targName)){
							ArrayList cur = (ArrayList) allNames[ targName ];
							// Rebuilt for every matching target name from the locations gathered
							// so far, so a row with several matches keeps all of them.
							GeneToFeatureArray[i]= new int[templates.Length][,] ;
							for(int j=0; j<cur.Count; j++){
								int[] curpos = (int[]) cur[j];
								if(templorder[curpos[0]]==null)templorder[curpos[0]]=new ArrayList();
								// Groups the locations by template index, keeping track and block.
								templorder[ curpos[0] ].Add( new int[]{ curpos[1], curpos[2]});
							}
							// Templates with no matching block get an empty 0-by-2 array, not
							// null.
							for(int j=0; j<templorder.Length; j++){
								if(templorder[j]!=null){
									GeneToFeatureArray[i][j] = new int[templorder[j].Count,2];
									for(int k=0; k<templorder[j].Count; k++){
										int[] loca = (int[]) templorder[j][k];
										GeneToFeatureArray[i][j][k, 0] = loca[0];
										GeneToFeatureArray[i][j][k, 1] = loca[1];
									}									
								}else
									GeneToFeatureArray[i][j] = new int[0,2];
							}
						}
					}
				}
				ChangeState(States.Stopped);
			}catch(Exception e){
				Console.WriteLine(e.StackTrace);
				// An exception raised after an abort leaves the state Aborted instead of Failed.
				if(currentState==States.Aborted)return;
				ChangeState(States.Failed);
			}
		}
	}
}
