/*
 * Adds per-species display names and LocationSelectionModel objects to the template collection.
 * addSpeciesLocation registers a model under a name not yet in use by adding its templates,
 * setting the display name to that name and storing the model. The listener sees ADDED followed by
 * two UPDATED events. removeSpecies clears both extra tables before the base class removes the
 * templates and raises DELETED.
 */
using System;
using System.Collections;
using mod = com.seqexpress.genome.model;
using wid = com.seqexpress.genome.widget;
using xmlc = System.Xml.Serialization;
using com.elvanex;
using com.elvanex.process;

namespace com.seqexpress.genome.model
{
	public class SpeciesLocationModel : SpeciesCollectionModel
	{
		
		private Hashtable speciesCache = new Hashtable();
		public ThreadManager threadManager;
		public string DefaultSpecies = null;
		private Hashtable locationSpeciesModel = new Hashtable();
		private Hashtable displayNames = new Hashtable();
		
		public SpeciesLocationModel()
		{
		
		}

		/// <summary>
		/// Removes each species in turn, raising one DELETED event per species.
		/// </summary>
		public void Reset()
		{
			string[] sa = AllSpecies;
			for(int i=0;i<sa.Length;i++) removeSpecies(sa[i]);
		}



		public override void removeSpecies(string speciesName)
		{
			// Returns early on null, since Hashtable.Remove throws for a null key.
			if (speciesName==null)  return;
			locationSpeciesModel.Remove(speciesName);
			displayNames.Remove(speciesName);
			base.removeSpecies(speciesName);
		}

		/// <summary>
		/// Replaces any existing name and raises UPDATED even if the value is unchanged.
		/// </summary>
		public void setDisplayName(string species, string display)
		{
			{
				if (displayNames.ContainsKey(species))
					displayNames.Remove(species);
				displayNames.Add(species, display);
				fireChangeEvent(species);
			}
		}
		public string getDisplayName(string species)
		{
			if (species==null) return null;
			return (string)displayNames[species];
		}

		public wid.LocationSelectionModel getLocationSelectionModel(string speciesName)
		{
			if (speciesName==null) return null;
			return (wid.LocationSelectionModel)locationSpeciesModel[speciesName];

		}
		public void setLocationSelectionModel(string speciesName, wid.LocationSelectionModel lsm)
		{
			if (locationSpeciesModel.ContainsKey(speciesName))locationSpeciesModel.Remove(speciesName);
			locationSpeciesModel.Add(speciesName,lsm);
			fireChangeEvent(speciesName);
		}

		public void addSpeciesLocation(string speciesName, wid.LocationSelectionModel lsm)
		{
			String ss = speciesName;
			int count = 1;
			while(speciesTable.ContainsKey(ss)) ss = speciesName+"("+(count++)+")";
	
			addTemplate(ss,lsm.templateSequences);
			setDisplayName(ss,ss);
			setLocationSelectionModel(ss,lsm);
		}



	}
}
