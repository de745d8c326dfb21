/*
 * Keeps the state of an ontology browser and tells registered browsers about changes. ConceptModel
 * renames concepts and switches relations between navigable and not navigable, then raises
 * graphChanged for each change. GraphSelectionModel broadcasts the selected relation and concept,
 * and picks a relation itself when it is given only a concept. Both classes keep each consumer's
 * delegate in a Hashtable, so removeConsumer can unsubscribe the same delegate instance that
 * addConsumer attached.
 */
using org.welvano.ontology.model;
using System.Collections;


namespace org.welvano.ontology.widget
{
	/// <summary>
	/// Summary description for ConceptModel.
	/// </summary>
	public class ConceptModel
	{
		public ConceptModel(ConceptMetaInformation con)
		{
			Concept=con.RootConcept;
			MetaInformation=con;
		}

		public void undo()
		{

		}
		#region ALREADY MODIFIED
		public void enable(Relation rel)
		{
		}

		public void disable(Relation rel)
		{
		}

		/// <summary>
		/// This function is to change the concept name
		/// </summary>
		public void changeName(string name, Concept concept)
		{
			// The name is set first, so handlers see the new name. The null check skips raising
			// the event when no consumer is subscribed.
			concept.Name=name;
			if (graphChanged != null)
				graphChanged(this, new 
					GraphChangedEventArgs(concept, GraphChangedEventArgs.REASON.MODIFIED));
		}

		public void disableRelation(Relation rel) 
		{
			// The event fires only on a real change, so disabling a relation that is already
			// disabled raises nothing.
			if (rel.IsNavigable) 
			{
				rel.IsNavigable=false;

				if (graphChanged != null)
					graphChanged(this, new 
						GraphChangedEventArgs(rel, GraphChangedEventArgs.REASON.DISABLED));
			}
		}

		public void enableRelation(Relation rel) 
		{
			// Mirrors disableRelation: only a change from not navigable to navigable raises
			// ENABLED.
			if (!rel.IsNavigable) 
			{
				rel.IsNavigable=true;

				if (graphChanged != null)
					graphChanged(this, new 
						GraphChangedEventArgs(rel, GraphChangedEventArgs.REASON.ENABLED));
			}
		}
		#endregion
		#region CHANGING CONSUMERS

		public event GraphChangedEventHandler graphChanged;

		/// <summary>
		/// This is to store consumer array list
		/// </summary>
		protected Hashtable consumerTable = new Hashtable ();

	
		/// <summary>
		/// This is to store score for each GuiConcept
		/// </summary>
		protected Hashtable scoreTable = new Hashtable ();

		public void addConsumer(IConceptBrowser ob)
		{
			// The delegate is keyed by browser for later removal. Hashtable.Add throws
			// ArgumentException if the same browser is added twice.
			GraphChangedEventHandler geh = new GraphChangedEventHandler(ob.changeConsumer);
			consumerTable.Add(ob, geh);
			this.graphChanged += geh;
		}

		public void removeConsumer(IConceptBrowser ob)
		{
			// A browser that was never added is ignored.
			if (consumerTable.ContainsKey(ob))
			{
				GraphChangedEventHandler geh=(GraphChangedEventHandler)consumerTable[ob];
				consumerTable.Remove(ob);
				this.graphChanged -= geh;
			}
			
		}

		public System.Collections.Hashtable ProductInstanceTable;
		public Concept Concept; //Only used for luggage passing
		public Concept RootConcept;
		public Relation CurrentRelation;
		public Concept CurrentConcept;
		public org.welvano.ontology.model.ConceptMetaInformation MetaInformation;
		#endregion
	}

	#region GraphSelection Model

	/// <summary>
	/// Summary description for GraphSelectionModel.
	/// </summary>
	public class GraphSelectionModel
	{
		public event GraphSelectionEventHandler SelectionHandler;
		public void setSelection(Relation rel, Concept con) 
		{
			if (this.SelectionHandler != null)
			{
				// With a relation but no concept, the relation's toConcept is used. The event
				// below fires whenever a handler exists, even if both arguments are null.
				if (con==null && rel!=null) con=rel.toConcept;
					this.SelectionHandler(this, new GraphSelectionEventArgs(rel, con));
			}
		}

		public void setSelection(Relation rel) 
		{
			if (this.SelectionHandler != null)
			{
				if (rel != null) 
					this.SelectionHandler(this, new GraphSelectionEventArgs(rel, rel.toConcept));
				else
					this.SelectionHandler(this, new GraphSelectionEventArgs(null, null));
			}
		}

		public void setSelection(Concept con)
		{
			if (this.SelectionHandler != null)
			{
				Relation rel = null;

				// Search order is the first navigable relation leaving con, then the first
				// navigable relation entering it, then any relation touching it. For example, a
				// concept with a disabled outgoing relation and a navigable incoming one selects
				// the incoming one.
				for (int i = 0; i<con.Relations.Length; i++) 
				{
					// The object casts force a reference comparison, so an overloaded == on
					// Concept cannot take part.
					if ( ((Relation)con.Relations[i]).IsNavigable && (object)((Relation)con.Relations[i]).fromConcept == (object)con ) 
					{
						rel = (Relation)con.Relations[i];
						break;
					}
				}

				if (rel==null)
				{
					for (int i = 0; i<con.Relations.Length; i++)
					{
						if ( ((Relation)con.Relations[i]).IsNavigable && (object)((Relation)con.Relations[i]).toConcept == (object)con) 
						{
							rel = (Relation)con.Relations[i];
							break;
						}
					}
				}

				if (rel==null)
				{
					for (int i = 0; i<con.Relations.Length; i++)
					{
						if ( (object)((Relation)con.Relations[i]).fromConcept == (object)con || (object)((Relation)con.Relations[i]).toConcept == (object)con) 
						{
							rel = (Relation)con.Relations[i];
							break;
						}
					}
				}
				
				// A concept without relations is reported as an empty selection, not as the
				// concept alone.
				if (rel != null)
					this.SelectionHandler(this, new GraphSelectionEventArgs(rel, con));
				else 
					this.SelectionHandler(this, new GraphSelectionEventArgs(null, null));
			}
		}

		
		/// <summary>
		/// This is to store consumer array list
		/// </summary>
		protected Hashtable consumerTable = new Hashtable ();

		/// <summary>
		/// Works the same way as ConceptModel.addConsumer, but subscribes to selection events.
		/// </summary>
		public void addConsumer(IOntologyBrowser ob)
		{
			GraphSelectionEventHandler geh = new GraphSelectionEventHandler(ob.selectionConsumer);
			consumerTable.Add(ob, geh);
			this.SelectionHandler += geh;
		}

		public void removeConsumer(IOntologyBrowser ob)
		{
			if (consumerTable.ContainsKey(ob))
			{
				GraphSelectionEventHandler geh = (GraphSelectionEventHandler)consumerTable[ob];
				consumerTable.Remove(ob);
				this.SelectionHandler -= geh;
			}
			
		}
	}

	#endregion

}
