using com.elvanex.process;
using com.seqexpress.genome.connection;
using com.seqexpress.genome.model;

namespace com.elvanex.command
{
	/// <summary>
	/// Makes the processes of the three stages of a location load: index, full parse, mapping to the gene ids.
	/// </summary>
	public class LocationModelWidgetHelper
	{
		/// <summary>
		/// A .psl file is read as PSL, any other as GFF.
		/// </summary>
		public static ProcessState getFirstParser(string fileName)
		{
			return new LocationParsingThread(fileName, fileName.ToLower().EndsWith(".psl") ? 1 : 0);
		}

		public static ProcessState getSecondParser(FeatureParser parser, string[] templates, string[] features)
		{
			return new FullLocationLoadProcess(parser, templates, features);
		}

		public static ProcessState getThirdStageParser(string[] rowNames, string iddb, string mappingdb, string featuretype, TemplateSequence[] templates)
		{
			return new GenerateLocationMappingProcess(rowNames, iddb, mappingdb, featuretype, templates);
		}
	}
}
