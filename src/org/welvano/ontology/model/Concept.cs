/// <summary>
///  Class that represents a class of ontology
/// </summary>
using System;
using System.Collections;
namespace org.welvano.ontology.model {
	[Serializable]
	public class Concept {
		public ClassifiedInstance[] Instances;
		public string OntologyName;
        public string OntologyDescription;
		public Relation[] Relations;
		public string Name;
		public string Definition;
		public string Acc;
		public double Score;

        /// <summary>
        /// Reads the flag at pos from TypeMask, which creates the mask if needed; pos must be below
        /// the length of SuperTypes.
        /// </summary>
        public bool isType(int pos)
        {
            return TypeMask[pos];
        }

		protected string[] superTypes;
		public String[] SuperTypes {
			get  {
				return superTypes;
			}
			// A non-null array replaces the mask with a new all-false one of the same length; null
			// leaves the old mask in place.
			set  {
				superTypes = value;
				if (superTypes == null)
					return ;
				typeMask = new bool[(int) superTypes.Length];
			}
		}
		public bool[] TypeMask {
			get  {
				// Created lazily with every flag false; SuperTypes must already be set.
				if (typeMask == null)
					typeMask = new bool[(int) superTypes.Length];
				return typeMask;
			}
		}
		/// <summary>
		/// getConceptByAcc also indexes each synonym as a lookup key.
		/// </summary>
		public string[] Synonms;

		protected Hashtable accMapping = new Hashtable();
		public bool IsNavigable = true;

		public ConceptMetaInformation MetaInformation;

		protected bool[] typeMask = null;
		
		public override string ToString() {
			return Name;
		}
	}
}
