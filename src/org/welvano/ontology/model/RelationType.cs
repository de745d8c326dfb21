using System;

namespace org.welvano.ontology.model
{
    /// <summary>
    /// The type of relation between ontology concepts
    /// </summary>
    [Serializable]
    public class RelationType
	{
        /// <summary>
        /// the name of this relation, can be is_a, part_of, has_a, etc.
        /// </summary>
		public readonly string RelationName;
        /// <summary>
        /// the ID of this relation, should be unique
        /// </summary>
		public readonly int RelationId;
        /// <summary>
        /// create a new relation type with name and ID
        /// </summary>
        /// <param name="name">name of the relation type</param>
        /// <param name="id">ID of this relation type</param>
		public RelationType(string name,int id)
		{
			// Equality and hashing use only the id, so two types with the same id but different
			// names are equal.
			this.RelationName=name;
			this.RelationId=id;
		}

		#region IInstanceRelationType Members
        /// <summary>
        /// determine whether this relation is_a
        /// </summary>
        /// <returns>true if this is an is_a relation</returns>
        public bool isGeneralisation(){
			// Depends only on the name, not the id.
			return this.RelationName.Equals("is_a");		
		}
		#endregion
		public override bool Equals(object obj)
		{
			if (!(obj is RelationType )){return false;}
			return this.RelationId==((RelationType) obj).RelationId;
		}
		public override int GetHashCode(){
			return RelationId.GetHashCode();
		}
	}
}
