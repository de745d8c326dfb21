/*
 * Holds the fields of one parsed ontology term as public members, with no behaviour of its own.
 * Only IsObsolete has an initial value, so the lists, the Relationships table and the strings
 * start null until a parser fills them.
 */
using System;
using System.Collections;

namespace org.welvano.ontology.connection
{
	/// <summary>
	/// Summary description for ParsedTerm.
	/// </summary>
	public class ParsedTerm
	{
		public string id;
		public string name;
		public ArrayList alt_id;
		public string nspace;
		public bool IsObsolete = false;
		public string Def;
		public ArrayList DefRefs;
		public string Comment;
		public bool IsSubset;
		public string Synonym;
		public string SynomymRefs;
		public string RelatedSynonym;
		public string ExactSynonym;
		public string NarrowSynonym;
		public string BroadSynonym;
		public ArrayList XrefAnalogs;
		public ArrayList XrefUnknowns;
		public ArrayList IsAs;
		public Hashtable Relationships;
		public string UseTerm;
		public string Domain;
		public string Range;
		public bool IsCyclic;
		public bool IsTransitive;
		public bool IsSymmetric;
		public ParsedTerm()
		{
		}
	}
}
