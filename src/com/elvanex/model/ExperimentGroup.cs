/*
 * Plain data holder pairing an id and a list of library ids with descriptive strings.
 */
namespace com.elvanex.model
{
	public class ExperimentGroup
	{
		public string Id;
		public string Description;
		public string Dbname;
		public string DatabaseDescription;
		public string GroupDescription;
		public string SpeciesDescription;
		public string[] LibraryIds;
		public ExperimentGroup()
		{
		}
	}
}
