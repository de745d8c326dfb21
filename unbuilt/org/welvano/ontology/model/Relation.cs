/*
 * Serializable link from fromConcept to toConcept; ToString returns the type's RelationName, so
 * RelationType must be set first.
 */
using System;

namespace org.welvano.ontology.model
{
	/// <summary>
	/// ontology
	/// </summary>
	[Serializable]
	public class Relation
	{
		public RelationType RelationType;
		public Concept fromConcept;
		public Concept toConcept;
		public bool IsNavigable = true;
		public double Score;
		public override string ToString()
		{
			return RelationType.RelationName;
		}
	}
}
