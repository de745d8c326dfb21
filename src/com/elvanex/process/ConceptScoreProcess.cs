/*
 * Builds, on its own thread, a map from each name to the related terms returned by the
 * connection's getRelationship, plus the inverse map from each term to the names that reach it.
 * Names are sent in batches of 100, with abort checks and a progress event before each batch. The
 * run ends Stopped, or Failed if an exception is thrown. The maps are created only when doAnalysis
 * runs, so both properties return null before then. The static stripUnwantedTerms filters a
 * name-to-terms map apart from this flow.
 */
using System;
using System.Collections;
using System.Threading;
using com.elvanex.command;
using com.elvanex.model;
using com.elvanex.util;
namespace com.elvanex.process
{
	[ Serializable( ) ]
	public class ConceptScoreProcess : ProcessState, com.elvanex.process.Progressable
	{
		/// <summary>
		/// Set to the start index of the current batch, so it moves in steps of 100 and stays below
		/// names.Length.
		/// </summary>
		protected int ProgressSoFar;

		protected string [] names;
			
		/// <summary>
		/// Name to a non-empty string[] of terms; names whose result is null or empty get no entry.
		/// </summary>
		protected Hashtable directMap;
		/// <summary>
		/// Term to ArrayList of names while doAnalysis runs, then replaced by term to string[] once
		/// all batches are done.
		/// </summary>
		protected Hashtable inverseDirectMap;

		protected string fromdb;		  
		protected string todb;

		
		/// <summary>
		/// Label for the calculation. Used for identifying in messages.
		/// </summary>
		public string Label;			

		public Hashtable DirectMap
		{
			get
			{
				return directMap;
			}
		}


		public Hashtable InverseDirectMap
		{
			get
			{
				return inverseDirectMap;
			}
		}
		

		public override void removeEvents()
		{
			base.removeEvents();
			progressHandler = null;
		}

		//
		//     Custom function to  strip a concept array from any unwanted terms
		//
		public static Hashtable stripUnwantedTerms( Hashtable cc, org.welvano.ontology.model.Concept gg )
		{
			ArrayList discarding	 = new ArrayList();
			// A name that getConceptByName cannot resolve throws and is skipped by the empty
			// catch, so only resolved accessions are discarded.
			string [] parentNames	 = new string[]{ "biological_process", "cellular_component", "molecular_function" , "biological_process unknown" , "molecular_function unknown" , "cellular_component unknown", "obsolete molecular function" , "obsolete biological process"};
			
			for( int i =0 ; i < parentNames.Length ; i++ )
			{
				try
				{
					discarding.Add(gg.MetaInformation.getConceptByName(parentNames[i]).Acc);
				}
				catch(Exception)
				{}
			}

			
			string []discard			= new string[discarding.Count];
			Array.Copy(discarding.ToArray(), 0, discard, 0, discard.Length);
			

			Hashtable cleaned                                = new Hashtable();

			foreach(string proName in cc.Keys)
			{
				string [] valueList     = (string[]) cc[proName];
				ArrayList valueListList = new ArrayList();
				// A null term array drops its key from the result.
				if(valueList == null) continue;
				
				for(int i = 0; i < valueList.Length; i++)
				{	
					bool add = true;
					for(int j = 0; j < discard.Length; j++)
					{
						if(discard[j].Equals(valueList[i]))
						{
							add = false;
							break;
						}
					}
					if(add) valueListList.Add(valueList[i]);
				}

				// A key whose terms are all discarded is left out. With discard {"B"}, ["A","B"]
				// becomes ["A"] and ["B"] is dropped.
				if( valueListList.Count == 0 )  continue;
				// When nothing was removed, the original array is reused rather than copied.
				if( valueListList.Count == valueList.Length)
				{
					cleaned.Add(proName,  valueList);
					continue;
				}
				string [] cleanList     = new string[valueListList.Count];
				Array.Copy(valueListList.ToArray(), 0, cleanList, 0, cleanList.Length);
				cleaned.Add(proName, cleanList);
			}

			return cleaned;				
		}

		~ConceptScoreProcess()
		{
			Console.WriteLine("destroying concept score process instance");
		}

		public ConceptScoreProcess( string processLabel , string[] fn , string fd , string td ) : base()
		{
			
			Id = "CONCEPTSCORE";
			DisplayName = "Relationship concept scorer";
			// The thread is only created here, and doAnalysis runs once it is started.
			AssociatedThread = new Thread(  new ThreadStart(doAnalysis) );
			AssociatedThread.Name = "ConceptScoreThread_" + processLabel;

			Label = processLabel;
			names = fn;

			fromdb = fd;							
			todb   = td;
		}


		#region progressable Members
		public event CalculationProgressEventHandler progressHandler;

		public double getMaxProgression()
		{
			return names.Length ;

		}

		public double getMinProgression()
		{
			return 0;
		}

		public double getProgress()
		{
			return ProgressSoFar;
		}

		/// <summary>
		/// Forwards to subscribers with this instance as sender, ignoring the incoming sender and
		/// args.
		/// </summary>
		public void progressed(object sender, EventArgs args)
		{
			if(progressHandler != null)
												progressHandler(this, EventArgs.Empty);
		}

		#endregion

		#region executable

		public void doAnalysis()
		{
			try
			{
				directMap  =  new Hashtable();
				inverseDirectMap  = new Hashtable();

				//The query granularity
				int delta    = 100;

				addMessage("Starting concept score process");

				// For 250 names, batches start at 0, 100 and 200, with lengths 100, 100 and 50.
				for(int i = 0 ; i < names.Length ; i+= delta   )
				{
					ProgressSoFar  = i;
					// Returning on abort leaves the state unchanged and the inverse map still
					// holding ArrayList values.
					if(currentState == States.Aborted) return;
			
					Thread.Sleep(0);

					if(currentState == States.Aborted) return;
			
					if(progressHandler != null) progressHandler(this, EventArgs.Empty);

					int len = delta;
					// Shortens the final batch to the names that remain.
					if(!(i + delta <names.Length))	len   = names.Length - i;
					//This must take  delta genes for time efficiency :-)
					string [] select = new string[len];
					for(int n = 0 ; n < len ; n++ )
						select[n] = names[n+i];

					// source and target are read as parallel arrays indexed by j.
					ComplexRelationship command = CommandObjectManager.getHandle().getConnection().getRelationship(select, fromdb ,todb);
					
					//add them in memeory for performance reasons

					for(int j = 0 ; j < command.target.Length ; j++)
					{

					  string sss							= command.source[j];
					  string []  terms 						= command.target[j];

					  // A source returned twice makes Hashtable.Add throw, which ends the run in
					  // Failed.
					  if(terms != null  && terms.Length != 0)
							 directMap.Add(	sss , terms);

					  if(terms == null) continue;

					  for(int k = 0 ; k < terms.Length ; k++ )
					  {
						//Some genes evaluate to the same GO, if we switch on and off GO evidence
						if(!inverseDirectMap.ContainsKey(terms[k]))
							inverseDirectMap.Add(terms[k], new ArrayList() );
						
						((ArrayList) inverseDirectMap[terms[k]]).Add(sss);
					  }
					
					}	
				}



				// Turns each ArrayList into a string[] so readers of InverseDirectMap see arrays.
				Hashtable  shadow = new Hashtable();
				foreach(string key in inverseDirectMap.Keys)
				{
					ArrayList list = (ArrayList) inverseDirectMap[key];
					string [] o    = new string[list.Count];
					Array.Copy(list.ToArray(), 0, o, 0 , o.Length);
					shadow.Add(key, o);
				}

				inverseDirectMap = shadow;

				addMessage("Completed concept score process");

				ChangeState(States.Stopped);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.StackTrace);
				// An exception after an abort keeps the Aborted state instead of switching to
				// Failed.
				if(currentState == States.Aborted) return;

				ChangeState(States.Failed);	
			}
		}


		#endregion
	

	}

}
