/*
 * Stores an array of TemplateSequence per species name and reports changes through SpeciesChanged
 * with an ADDED, DELETED or UPDATED reason. Adding templates for a species that already exists
 * merges the two arrays by template name. A name present on both sides becomes one template whose
 * blocks and tracks are concatenated and whose range spans both. New names are appended after the
 * existing templates. removeSpecies and addTemplate are virtual so subclasses can keep extra
 * per-species state in step.
 */
using System;
using System.Collections;
using mod = com.seqexpress.genome.model;
using wid = com.seqexpress.genome.widget;
using xmlc = System.Xml.Serialization;

namespace com.seqexpress.genome.model
{
	public enum SPECIESREASON { ADDED, DELETED, UPDATED }

	public delegate void SpeciesChangedEventHandler(object sender, SpeciesChangedEventArgs args);

	public class SpeciesChangedEventArgs : EventArgs
	{
		public string Species;
		public SPECIESREASON Reason;

		public SpeciesChangedEventArgs(string species, SPECIESREASON reason)
		{
			Species = species;
			Reason = reason;
		}
	}

	public class SpeciesCollectionModel
	{
		/// <summary>
		/// The explicit backing delegate lets the class test it for null and invoke it directly.
		/// </summary>
		private SpeciesChangedEventHandler speciesChangedHandler=null;
		
		public event SpeciesChangedEventHandler SpeciesChanged
		{
			add {speciesChangedHandler+=value;}
			remove {speciesChangedHandler-=value;}
		}
		protected Hashtable speciesTable = new Hashtable();
		public SpeciesCollectionModel()
		{
	
		}

		public string[] AllSpecies
		{
			get
			{
				// Copies the keys into a new array, so callers can remove species while walking
				// it, as Reset does.
				string[] sa= new string[speciesTable.Keys.Count];
				int i= 0;
				foreach (string s in speciesTable.Keys) sa[i++]=s;
				return sa;
			}
		}

		public virtual void removeSpecies(string speciesName)
		{
			speciesTable.Remove(speciesName);
			// DELETED is raised even when the species was not present.
			if (speciesChangedHandler!=null)speciesChangedHandler(this,new SpeciesChangedEventArgs(speciesName,SPECIESREASON.DELETED));
		}
		public void fireChangeEvent(string speciesName)
		{
			if (speciesChangedHandler!=null)speciesChangedHandler(this,new SpeciesChangedEventArgs(speciesName,SPECIESREASON.UPDATED));
		}

		public TemplateSequence[] getTemplates(string species)
		{
			if (speciesTable.ContainsKey(species)) return (TemplateSequence[])speciesTable[species];
			// An unknown species yields an empty array rather than null.
			return new TemplateSequence[0];
		}

		/// <summary>
		/// Keeps t1's name and appends t2's blocks and tracks after t1's. Start is the smaller
		/// start and End the larger end; t1 spanning 100–200 and t2 spanning 150–300 give 100–300
		/// with Length 200.
		/// </summary>
		protected TemplateSequence mergeTemplates(TemplateSequence t1, TemplateSequence t2)
		{
			TemplateSequence ret = new TemplateSequence();
			ret.name = t1.name;
			ret.blocks = new FeatureBlock[t1.blocks.Length+t2.blocks.Length][];
			Array.Copy(t1.blocks,ret.blocks,t1.blocks.Length);
			Array.Copy(t2.blocks,0,ret.blocks,t1.blocks.Length,t2.blocks.Length);
			ret.blockTracks = new FeatureTrack[t1.blockTracks.Length+t2.blockTracks.Length];
			Array.Copy(t1.blockTracks,ret.blockTracks,t1.blockTracks.Length);
			Array.Copy(t2.blockTracks,0,ret.blockTracks,t1.blockTracks.Length,t2.blockTracks.Length);
			if (t1.End>t2.End) ret.End = t1.End; else ret.End = t2.End;
			if (t1.Start<t2.Start) ret.Start = t1.Start; else ret. Start = t2.Start;
			ret.Length = ret.End-ret.Start;
			return ret;
		}

		public virtual void addTemplate(string speciesName, TemplateSequence[] templates)
		{
			if (speciesTable.ContainsKey(speciesName))
			{
				TemplateSequence[] existing = (TemplateSequence[])speciesTable[speciesName];
				Hashtable existingt = new Hashtable();
				int i;
				// A duplicate name in either array makes Hashtable.Add throw here, before
				// speciesTable is changed.
				for(i=0;i<existing.Length;i++)
				{
					existingt.Add(existing[i].name,existing[i]);
				}
				Hashtable newt = new Hashtable();
				for (i=0;i<templates.Length;i++)
				{
					newt.Add(templates[i].name,templates[i]);
				}

				ArrayList al = new ArrayList();
				// Existing templates keep their order; unmatched incoming templates follow in
				// input order.
				for (i=0;i<existing.Length;i++)
				{
					if (newt.ContainsKey(existing[i].name))
					{
						al.Add(mergeTemplates(existing[i],(TemplateSequence)newt[existing[i].name]));
					}
					else
						al.Add(existing[i]);
				}
				for(i=0;i<templates.Length;i++)
					if (!existingt.ContainsKey(templates[i].name)) al.Add(templates[i]);

				TemplateSequence[] tt = new TemplateSequence[al.Count];
				Array.Copy(al.ToArray(),tt,tt.Length);
				// Only the swap of the stored array is locked; the earlier read of existing
				// happens outside the lock.
				lock(speciesTable)
				{
					speciesTable.Remove(speciesName);
					speciesTable.Add(speciesName,tt);
				}
				if (speciesChangedHandler!=null)
					speciesChangedHandler(this,new SpeciesChangedEventArgs(speciesName,SPECIESREASON.UPDATED));
			}
			else
			{
				lock(speciesTable)
				{
				speciesTable.Add(speciesName,templates);
				}
				if (speciesChangedHandler!=null) 
					speciesChangedHandler(this,new SpeciesChangedEventArgs(speciesName,SPECIESREASON.ADDED));
			}
		}

	}
}
