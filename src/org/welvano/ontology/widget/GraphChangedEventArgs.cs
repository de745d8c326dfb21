using System;
using org.welvano.ontology.model;

namespace org.welvano.ontology.widget
{

/// <summary>
/// Summary description for GraphChangedEventArgs.
/// </summary>
public class GraphChangedEventArgs:EventArgs{
  
  /// <summary>
  /// Which namespace the change belongs to.
  /// </summary>
  public String Nspace;
  /// <summary>
  /// concept that changed
  /// </summary>
	public	Concept Concept;
  /// <summary>
  /// relation that was changed
  /// </summary>
  public Relation Relation;
  /// <summary>
  /// does this event involve several entities
  /// </summary>
  public bool MULTIPLE=false;
  /// <summary>
  /// MULTIPLE and ALL are left false by both constructors; setting them and filling Relations or
  /// Concepts is up to the caller.
  /// </summary>
  public bool ALL=false;
	public Relation[] Relations;
	public Concept[] Concepts;
  public bool RelationChanged=false;
  public bool ConceptChanged=false;
  public REASON Reason=REASON.MODIFIED;
  /// <summary>
  /// the reasons for why a change occurs in the concept map
  /// </summary>
  public enum REASON {MODIFIED,NEW,DELETED,NAVIGATIONCHANGED,DISABLED,ENABLED};

    /// <summary>
    /// create a new graph changed event with an associated
    /// concept
    /// </summary>
    /// <param name="con">concept that experiences the change</param>
    /// <param name="r">reason that the change occurs</param>
    public GraphChangedEventArgs(Concept con,REASON r){
		// Only ConceptChanged is set; Relation stays null.
		this.Concept=con;
		this.Reason=r;
		this.ConceptChanged=true;
  }
    /// <summary>
    /// create a new graph changed event with an associated
    /// relation
    /// </summary>
    /// <param name="rel">relation that experiences the change</param>
    /// <param name="r">reason that the change occurs</param>
    public GraphChangedEventArgs(Relation rel,REASON r){
		// Only RelationChanged is set; Concept stays null.
		this.Relation=rel;
		this.Reason=r;
		RelationChanged=true;
  }
 
}
}
