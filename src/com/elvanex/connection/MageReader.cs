/*
 * Serves expression values stored in external MAGE-ML data cubes. The constructor indexes every
 * scalar quantitation of every bioassay in each BioAssayData that names a file. Each library name
 * then points at a cube, an assay index and a column. retrieve reads that cube and takes the
 * column from the assay's block of lines. Annotation calls give null, and library info repeats the
 * ids as names.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using com.elvanex.mage;
using com.elvanex.model;

namespace com.elvanex.connection
{
	/// <summary>
	/// Reads the values of MAGE-ML bioassay data from their external data cubes. Each library is one
	/// bioassay with one scalar quantitation, named by makeLibName.
	/// </summary>
	[Serializable]
	public class MageReader : Connection
	{
		protected string directory;
		protected string[] libraryNames;
		// library name -> { BioAssayData, assay index, column index }
		protected Hashtable sources = new Hashtable();

		public MageReader(BioAssayData[] data, string directory, string[] libraryNames)
		{
			this.directory = directory;
			this.libraryNames = libraryNames;
			foreach (BioAssayData bad in data)
			{
				// Data without an external file gets no libraries.
				if (bad.fileName == null)
					continue;
				for (int j = 0; j < bad.bioassays.Length; j++)
				{
					// offset turns an index within one quantitation dimension into a column across
					// all dimensions. With dimensions of 3 and 2 quantitations, index 1 of the
					// second dimension is column 4.
					int offset = 0;
					foreach (QuantitationDimension qd in bad.quantitations)
					{
						foreach (int m in qd.scalarDimensions)
							sources[makeLibName(bad.bioassays[j], qd.quantitations[m])] = new object[] {bad, j, offset + m};
						offset += qd.quantitations.Length;
					}
				}
			}
		}

		public static string makeLibName(BioAssayDimension b, Quantitation q)
		{
			return b.assayref + " " + q.id;
		}

		/// <summary>
		/// The cube file holds one line per bioassay and design element (order BDQ) and one column
		/// per quantitation.
		/// </summary>
		public Hashtable[] retrieve(string[] libs, Hashtable listOfUniqueElements)
		{
			Hashtable[] ret = new Hashtable[libs.Length];
			for (int i = 0; i < libs.Length; i++)
			{
				ret[i] = new Hashtable();
				object[] source = (object[])sources[libs[i]];
				BioAssayData bad = (BioAssayData)source[0];
				int assay = (int)source[1], column = (int)source[2];
				// The design elements of all feature dimensions, in order, give the line order
				// within one assay's block.
				ArrayList features = new ArrayList();
				foreach (FeatureDimension fd in bad.designelements)
					features.AddRange(fd.features);
				// The whole cube file is read again for every requested library.
				string[] lines = File.ReadAllLines(Path.Combine(directory, bad.fileName));
				for (int d = 0; d < features.Count; d++)
				{
					string id = ((ContainedFeature)features[d]).id;
					string[] cells = lines[assay * features.Count + d].Split('\t');
					double v;
					// A cell that fails to parse leaves v at 0, since TryParse sets it to 0 on
					// failure. Numbers are read in the invariant culture.
					double.TryParse(cells[column], NumberStyles.Float, CultureInfo.InvariantCulture, out v);
					ret[i][id] = v;
					listOfUniqueElements[id] = null;
				}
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
			return null;
		}

		public string[] getSelectionByDescription(string desc, string iddb)
		{
			return null;
		}

		public ComplexRelationship getRelationship(string[] terms, string primerdb, string targetdb)
		{
			return null;
		}

		public Library[] getLibraryInfo(string[] ids)
		{
			Library[] libs = new Library[ids.Length];
			for (int i = 0; i < ids.Length; i++)
			{
				libs[i] = new Library();
				libs[i].id = ids[i];
				libs[i].name = ids[i];
			}
			return libs;
		}

		public string getUrl(string id, string dbname)
		{
			return null;
		}

		public string[] getMappings(string from)
		{
			return null;
		}

		public Hashtable getComplexMapping()
		{
			return new Hashtable();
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
