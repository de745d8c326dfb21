/*
 * Plain data holder for one GEO database block, filled by GEOParser from its attribute lines.
 */
namespace com.elvanex.geo
{
    public class GEODatabase
    {
        public string Id;
        public string Name;
        public string Institute;
        public string WebLink;
        public string Email;
        public string Reference;
        public GEODatabase()
        {
        }
    }
}
