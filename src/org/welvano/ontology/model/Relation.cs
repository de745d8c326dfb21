using System;

namespace org.welvano.ontology.model
{
	/// <summary>
	/// A defined relation between two concepts
	/// </summary>
	[Serializable]
	public class Relation
	{
		/// <summary>
		/// Type of relation is_a, part_of, etc.
		/// </summary>
		public RelationType RelationType;
		/// <summary>
		/// is_a from this concept
		/// </summary>
		public Concept fromConcept;
		/// <summary>
		/// is_a to this concept
		/// </summary>
		public Concept toConcept;
		public double Score;
		public Relation()
		{
		}
		public override string ToString()
		{
			// Throws if RelationType is null.
			return this.RelationType.RelationName;
		}
		public bool IsNavigable=true;
	}
}
