/*
 * Base for feature-file parsers that work in two passes. preParse is expected to fill FeatureNames
 * and doAnalysis to build Templates and Targets, each pass checking the Abort flag that callers
 * may set. Optional feature and template filters limit what UseFeature and UseTemplates accept,
 * and fireParsingEvent reports progress to ParsingComplete listeners.
 */
using System;
using com.seqexpress.genome.model;
using System.Runtime.CompilerServices;

namespace com.seqexpress.genome.connection
{
	public abstract class FeatureParser 
	{
		public abstract void preParse();
		public abstract void doAnalysis();
		public TemplateSequence[] Targets;
		public TemplateSequence[] Templates;
		public string FileName;
		public string[] TemplateNames;
		public string[] TargetNames;
		public string[] FeatureNames;

		public bool Abort = false;
		int lastPercent = 0;
		public event ParsingCompleteEventHandler ParsingComplete;
		protected void fireParsingEvent(long amount, long total)
		{
			if (ParsingComplete == null)
				return;
			// Progress is a whole percent and is reported only when it changes: 512 of 2048 bytes
			// gives 25, and a second call at 25 is dropped. An amount of -1 signals completion and
			// reports 100 to any listener.
			int prog = (int)(100*amount/total);
			if(amount == -1)
			{
				ParsingComplete(this,new ParsingEventArgs(100));
				return;
			}
			if(lastPercent == prog)
				return;
			lastPercent = prog;
			ParsingComplete(this,new ParsingEventArgs(prog));
		}
		public bool PreProcessingComplete = true;
		public bool FullProcessingComplete = true;

		protected string[] templatesToUse;
		protected string[] featuresToUse;
		public FeatureParser()
		{
			
		}
		public void setFeatures(string[] ff)
		{
			if(ff != null && ff.Length>0)
			{
				featuresToUse = ff;
			}
		}
		public string[] getFeatures()
		{
			if(featuresToUse == null)
				return FeatureNames;
			return featuresToUse;
		}
		/// <summary>
		/// The match is exact and case-sensitive; with no filter set, every name is accepted.
		/// </summary>
		public bool UseFeature(string name)
		{
			if(featuresToUse == null)
				return true;
			for(int i=0;i<featuresToUse.Length;i++)
			{
				if(featuresToUse[i].Equals(name))
					return true;
			}
			return false;
		}

		public void setTemplates(string[] tt)
		{
			// A null or empty list is ignored, so the previous selection, or all templates, stays
			// in effect.
			if(tt != null && tt.Length>0)
			{
				templatesToUse = tt;
			}
		}
		public bool UseTemplates(string name)
		{
			if(templatesToUse == null)
				return true;
			for(int i=0;i<templatesToUse.Length;i++)
			{
				if(templatesToUse[i].Equals(name))
					return true;
			}
			return false;
		}
	}

}
