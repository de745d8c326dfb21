using System;
using System.Collections;
using System.IO;
using com.elvanex.model;
using fusion = com.dalrizo.fusion;

namespace com.elvanex.connection
{
	/// <summary>
	/// Expression data of microarray result (CHP) files, one library per file named after it: the
	/// signal of each probe set, keyed by the probe-set names of the chip's layout (CDF) file. The
	/// files are read when the connection is made.
	/// </summary>
	[Serializable]
	public class DalrizoConnection : Connection
	{
		protected string[] libraryNames;
		protected Hashtable[] values;
		protected string idType;
		protected TextDataConnection annotation;

		/// <param name="annotationFile">Annotation file of the probe sets, or null for none; its first
		/// column is the probe-set name and every other column an annotation type.</param>
		/// <param name="dalrizoAnnotation">True when the annotation file is the vendor's annotation CSV
		/// ("///" between values), false when it is a tab-separated table.</param>
		public DalrizoConnection(string[] chpFiles, string cdfFile, string annotationFile, bool dalrizoAnnotation)
		{
			string[] probeSets;
			using (fusion.CCDFFileData cdf = new fusion.CCDFFileData())
			{
				cdf.SetFileName(cdfFile);
				if (!cdf.Read())
					throw new IOException(cdf.GetError());
				probeSets = new string[cdf.GetHeader().GetNumProbeSets()];
				for (int i = 0; i < probeSets.Length; i++)
					probeSets[i] = cdf.GetProbeSetName(i);
			}
			libraryNames = new string[chpFiles.Length];
			values = new Hashtable[chpFiles.Length];
			for (int i = 0; i < chpFiles.Length; i++)
			{
				libraryNames[i] = Path.GetFileNameWithoutExtension(chpFiles[i]);
				values[i] = new Hashtable();
				using (fusion.CCHPFileData chp = new fusion.CCHPFileData())
				{
					chp.SetFileName(chpFiles[i]);
					if (!chp.Read())
						throw new IOException(chp.GetError());
					// The results are in the order of the CDF's probe sets.
					fusion.CExpressionProbeSetResults r;
					for (int j = 0; j < probeSets.Length && (r = chp.GetExpressionResults(j)) != null; j++)
						values[i][probeSets[j]] = (double)r.Signal;
				}
			}
			idType = Path.GetFileNameWithoutExtension(cdfFile);
			if (annotationFile == null)
				return;
			annotation = new TextDataConnection();
			annotation.annotationFileName = annotationFile;
			annotation.ISAFFYANNOTATION = dalrizoAnnotation;
			annotation.columnDelimiter = new char[] { dalrizoAnnotation ? ',' : '\t' };
			using (StreamReader sr = File.OpenText(annotationFile))
				annotation.ColumnNames = TextDataConnection.LineToArray(sr.ReadLine(), annotation.columnDelimiter[0]);
			annotation.AnnotationColumns = new int[annotation.ColumnNames.Length - 1];
			for (int i = 0; i < annotation.AnnotationColumns.Length; i++)
				annotation.AnnotationColumns[i] = i + 1;
			annotation.DataColumns = new int[0];
			annotation.Idtype = idType = annotation.ColumnNames[0].Trim('"');
			annotation.geneNames = probeSets;
		}

		public Hashtable[] retrieve(string[] libs, Hashtable listOfUniqueElements)
		{
			Hashtable[] ret = new Hashtable[libs.Length];
			for (int i = 0; i < libs.Length; i++)
			{
				ret[i] = values[Array.IndexOf(libraryNames, libs[i])];
				foreach (object id in ret[i].Keys)
					if (!listOfUniqueElements.ContainsKey(id))
						listOfUniqueElements.Add(id, null);
			}
			return ret;
		}

		public string[] retrieveLibraryNames()
		{
			return libraryNames;
		}

		public ExperimentGroup[] getGroups()
		{
			return null;
		}

		public string[] getDescriptionsFromIds(string[] ids, string dbname)
		{
			return annotation == null ? null : annotation.getDescriptionsFromIds(ids, dbname);
		}

		public string[] getSelectionByDescription(string desc, string iddb)
		{
			return annotation == null ? null : annotation.getSelectionByDescription(desc, iddb);
		}

		public ComplexRelationship getRelationship(string[] terms, string primerdb, string targetdb)
		{
			return annotation == null ? null : annotation.getRelationship(terms, primerdb, targetdb);
		}

		public Library[] getLibraryInfo(string[] ids)
		{
			Library[] libs = new Library[ids.Length];
			for (int i = 0; i < ids.Length; i++)
			{
				libs[i] = new Library();
				libs[i].id = ids[i];
				libs[i].name = ids[i];
				libs[i].dbname = idType;
			}
			return libs;
		}

		public string getUrl(string id, string dbname)
		{
			return null;
		}

		public string[] getMappings(string from)
		{
			return annotation == null ? null : annotation.getMappings(from);
		}

		public Hashtable getComplexMapping()
		{
			return null;
		}

		public bool UseComplexMapping()
		{
			return false;
		}

		public void Flush()
		{
		}

		public void Close()
		{
		}
	}
}
