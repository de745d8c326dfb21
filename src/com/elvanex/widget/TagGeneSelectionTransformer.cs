/*
 * Turns a selection of tag names into GeneTag lookups shown in a ChromosomeGroup.
 * selectionConsumer takes a selection event, collects the distinct selected names from tagNames
 * and starts a background thread running retrieve. retrieve queries connection in batches of up to
 * 500 names and, unless a newer run has started meanwhile, hands the combined tags to the group
 * and clears its status. tagNames, connection, species and tagType are set by callers before a
 * selection arrives.
 */
using System;
using System.Collections;

using System.Threading;

using com.elvanex.chromosome.widget;
using com.elvanex.chromosome.model;
using com.elvanex.chromosome.connection;

using com.elvanex.model;

namespace com.elvanex.widget {
	public class TagGeneSelectionTransformer {

		protected ChromosomeGroup chromosomeGroup;

		public string[] tagNames;
		public Selection tagSelections;
		public string species;
		public string tagType;
		protected string[] seltagNames;
		public ChromosomeConnection connection;
		/// <summary>
		/// Maps each distinct selected tag name to the first index it was selected at; rebuilt on
		/// each selection.
		/// </summary>
		protected Hashtable lookup;
		/// <summary>
		/// Run counter shared between threads; each retrieve bumps it and stops once it no longer
		/// matches its own snapshot.
		/// </summary>
		public int currentRun = 1;
		
		public TagGeneSelectionTransformer (ChromosomeGroup cGroup) {
			this.chromosomeGroup = cGroup;
		}
		
		public void selectionConsumer (object source, SelectionEventArgs args) {
			
			lookup = new Hashtable();
			
			tagSelections = (Selection)args.Selection.Clone();
			
			int i;
			
			for (i=0;i<tagSelections.Length;i++)
				if (tagSelections[i]) {
					// A tag name selected more than once is kept only once.
					if (!lookup.ContainsKey(tagNames[i]))
						lookup.Add(tagNames[i], i);
				}
			// Names come out in Hashtable key order, not in selection order.
			seltagNames = new string[lookup.Keys.Count];
			i=0;
			foreach (string key in lookup.Keys) {
				seltagNames[i++] = key;
			}
			
			// Retrieval runs on a new thread so the handler returns at once.
			ThreadStart myThreadStart = new ThreadStart(retrieve);
			Thread myThread = new Thread(myThreadStart);
			myThread.Start();
		}
		
		
		protected void retrieve() {
			chromosomeGroup.Status = "Retrieving...";
			chromosomeGroup.GeneTags = null;
			chromosomeGroup.Invalidate();
			// force the stop of the previous run if there was one, increment the runs
			currentRun++;
			// take a snapshot of the current run
			int rv = currentRun;
			System.Console.WriteLine("gettag retrieve " + rv);
			// Works on its own copy of the names.
			string[] tn = new string[seltagNames.Length];
			System.Array.Copy(seltagNames,0,tn,0,tn.Length);
			int n = 500;
			ArrayList alltags = new ArrayList();
			int total = 0;
			// For 1200 names, i takes 0, 500 and 1000, with batch sizes 500, 500 and 200.
			for (int i = 0; i < tn.Length; i +=n) {
				n = 500;
				if ( ! (i + 500 <  tn.Length)) 
					n = tn.Length - i;
				string[] queries = new string[n];
				System.Array.Copy(tn, i, queries, 0, n);

				// The lock stops threads from different runs calling getTag on the connection at
				// the same time.
				lock (this.connection) {
					GeneTag[] curTags = this.connection.getTag(this.species, queries, this.tagType);
					total += curTags.Length;
					alltags.Add(curTags);
				}

				// A newer run makes this one stop here without updating the group.
				if (currentRun != rv) {
					System.Console.WriteLine("gettag aborted " + rv);
					return;
				}
				System.Threading.Thread.Sleep(0);
			}
			// Flattens the batches, in order, into one array of length total.
			if (currentRun == rv) {
				GeneTag[] allTags = new GeneTag[total];
				int tc = 0;
				for (int i = 0; i < alltags.Count; i++) {
					GeneTag[] cl = (GeneTag[]) alltags[i];
					for (int j = 0; j < cl.Length; j++)
						allTags[tc++] = cl[j];
				}
				
				chromosomeGroup.GeneTags = allTags;
				chromosomeGroup.Invalidate();
				System.Console.WriteLine("gettag setting " + rv);	
				chromosomeGroup.Status = null;
			}
			System.Console.WriteLine("gettag complete " + rv);	

		}
	}
}
