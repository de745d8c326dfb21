/*
 * Database record that GEOParser fills field by field and hands out through getDatabase.
 */
namespace com.elvanex.geo
{
    public class ParsedGEODatabase : GEODatabase
    {
        public ParsedGEODatabase()
        {
        }
        /// <summary>
        /// Returns this same object, first copying Name into Id when Id is null or empty.
        /// </summary>
        public GEODatabase getDatabase()
        {
            if (this.Id == null || this.Id.Length == 0)
            {
                this.Id = this.Name;
            }
            return this;
        }
    }
}
