/*
 * Carries the relation and concept involved in a graph selection, with namespace, flag and array
 * fields that callers can set after construction.
 */
using System;
using org.welvano.ontology.model;

namespace org.welvano.ontology.widget
{
/// <summary>
/// Summary description for GraphSelectionEventArgs.
/// </summary>
public class GraphSelectionEventArgs
{
	public String Nspace;
	
	public Concept Concept;
	public Relation Relation;
	public bool MULTIPLE=false;
	public bool ALL=false;
	public Relation[] Relations;
	public Concept[] Concepts;
	public GraphSelectionEventArgs(Relation rel,Concept con){
		Relation=rel;
		Concept=con;
	}
}
}
