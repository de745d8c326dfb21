using System;
using System.Collections;
using System.Drawing.Design;

using com.elvanex.model;
using org.welvano.ontology.model.util;
using Array=System.Array;

namespace org.welvano.ontology.model
{
	/// <summary>
	/// This is the datamodel describing a single concept in a ontology
	/// As all priteny members of this class is required for serialization
	/// they are all plain esa fields, and require no getter/setters
	/// </summary>
	[Serializable()]
	public class Concept
	{
		/// <summary>
		/// The direct instances to this ontology class
		/// By instances in ontoloy is meant instances that are classified under same class as itself
		/// </summary>
		public ClassifiedInstance[] Instances;

		/// <summary>
		/// Name of ontology
		/// </summary>
		public string OntologyName;

		/// <summary>
		/// Some textual description of the ontology, is filled automatically in xml deserializer
		/// </summary>
		public string OntologyDescription;

		/// <summary>
		/// How to navigate from this instance to other instances
		/// In an obo termplate, this means that one should follow arrows in only one direction, 
		/// when navigating OntologyClasses
		/// This array is used by the NextOntologyClasses property to show the next ontology class in chain
		/// </summary>
		public Relation[] Relations;

		/// <summary>
		/// Name of the concept
		/// </summary>
		public string Name;

		/// <summary>
		/// Definition or a text describing the concept further
		/// </summary>
		public string Definition;

		/// <summary>
		/// The accession of the domain, this is also the key in the
		/// concepts
		/// </summary>
		public string Acc;

		/// <summary>
		/// When the user has searched an ontology. The result consists test of OntologyClasses
		/// ordered in an array. Accessing this field also determines the scorign ot the concept in
		/// the extent that the concepts are compared to the wordlist
		/// Holds the score of this entry, calculated by a search, and modified in the interface
		/// if the user choose to perform annotation ot other operations on OntologyClasses
		/// The range of the score will at all times be between 0.0 and 10.0, where 10.0 is the 
		/// most probable and 0.0 is the least probable
		/// </summary>
		public double Score = 0.0;

		/// <summary>
		/// Stores the Array of strings that the field Synonym contains
		/// </summary>
		public string[] Synonms;

		//Some extra information put in after deserialize. Nice for checkbox tagging
		public ConceptMetaInformation MetaInformation;

		/// <summary>
		/// Internal random access to dataois fast
		/// </summary>
		protected Hashtable accMapping = new Hashtable();

		/// <summary>
		/// When navigating this ontologyClass, should it be considered during navigation
		/// </summary>
		public bool IsNavigable = true;

		/// <summary>
		/// Setting SuperTypes replaces typeMask with an all-false mask of the same length. Setting
		/// it to null keeps the old mask.
		/// </summary>
		protected string[] superTypes;

		public string[] SuperTypes
		{
			set
			{
				superTypes = value;
				
				if (superTypes == null)
					return;
				
				typeMask = new bool[superTypes.Length];
			}
			get { return superTypes; }
		}
		protected bool[] typeMask = null;
		
		/// <summary>
		/// Throws if pos is outside 0..SuperTypes.Length-1.
		/// </summary>
		public bool isType(int pos)
		{
			bool ret = TypeMask[pos];
			return ret;
		}

		public bool[] TypeMask
		{
			get
			{
				// Created lazily, so SuperTypes must be non-null before TypeMask is first read.
				if (typeMask == null)
					typeMask = new bool[superTypes.Length];
				return typeMask;
			}
		}


		public Concept()
		{
			
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
