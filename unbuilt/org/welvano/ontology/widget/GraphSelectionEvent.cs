/*
 * Broadcasts graph selections to registered ontology browsers: each setSelection overload builds a
 * GraphSelectionEventArgs from a relation, a concept or both and raises SelectionHandler with it.
 * When no handler is attached, nothing is raised and no argument is examined. consumerTable keeps
 * each browser's delegate so removeConsumer can unsubscribe exactly the delegate that addConsumer
 * added.
 */
using org.welvano.ontology.model;

using System.Windows.Forms;
using System.Collections;

namespace org.welvano.ontology.widget {
  public class GraphSelectionEventArgs {
	public string Nspace;
	public Concept Concept;
	public Relation Relation;
	public bool MULTIPLE;
	public bool ALL = false;
	public Relation[] Relations;
	public Concept[] Concepts;
	public GraphSelectionEventArgs(Relation rel, Concept con){
	  this.Relation = rel;
	  this.Concept = con;
	}
  }

  public class GraphSelectionModel {
	protected Hashtable consumerTable = new Hashtable();
	public event GraphSelectionEventHandler SelectionHandler;
	public void setSelection(Relation rel, Concept con) {
	  if(SelectionHandler != null) {
		// A relation given without a concept selects the relation's target concept.
		if(con == null && rel!=null) con = rel.toConcept;
		SelectionHandler(this, new GraphSelectionEventArgs(rel, con));
	  }
	}
	public void setSelection(Relation rel) {
	  if(SelectionHandler != null) {
		if(rel!=null)
		  SelectionHandler(this, new GraphSelectionEventArgs(rel, rel.toConcept));
		else
		  SelectionHandler(this, new GraphSelectionEventArgs(null, null));
	  }
	}
	/// <summary>
	/// Picks a relation for the concept in priority order: the first navigable relation leaving it,
	/// then the first navigable one entering it, then any relation touching it. If none is found, a
	/// selection with two nulls is raised.
	/// </summary>
	public void setSelection(Concept con) {
	  if(SelectionHandler != null) {
		Relation r = null;
		for(int i=0;i<con.Relations.Length;i++){
		  if(con.Relations[i].IsNavigable && con.Relations[i].fromConcept == con){
			r = con.Relations[i];
			break;
		  }
		}

		if(r==null){
		  for(int i=0;i<con.Relations.Length;i++){
			if(con.Relations[i].IsNavigable && con.Relations[i].toConcept == con){
			  r = con.Relations[i];
			  break;
			}
		  }
		}

		if(r==null){
		  for(int i=0;i<con.Relations.Length;i++){
			if(con.Relations[i].fromConcept == con || con.Relations[i].toConcept == con){
			  r = con.Relations[i];
			  break;
			}
		  }
		}

		if(r!=null)
		  SelectionHandler(this, new GraphSelectionEventArgs(r, con));
		else
		  SelectionHandler(this, new GraphSelectionEventArgs(null, null));
	  }
	}

	public void addConsumer(IOntologyBrowser ob) {
	  GraphSelectionEventHandler gseh = new GraphSelectionEventHandler(ob.selectionConsumer);
	  // Hashtable.Add throws when the same browser is added twice, so each browser is subscribed
	  // at most once.
	  consumerTable.Add(ob, gseh);
	  this.SelectionHandler += gseh;
	}
	public void removeConsumer(IOntologyBrowser ob) {
	  if(consumerTable.ContainsKey(ob)) {
		GraphSelectionEventHandler gseh = (GraphSelectionEventHandler)consumerTable[ob];
		consumerTable.Remove(ob);
		this.SelectionHandler -= gseh;
	  }
	}

  }
}
