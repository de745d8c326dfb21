/*
 * Plain data holder for a gene tag: public fields and an empty constructor, with no behavior.
 */
namespace com.elvanex.chromosome.model
{
    public class GeneTag
    {
        public string TagName;
        public string TagType;
        public int position;
        public string acc;
        public string name;
        public string chrname;
        public string species;
        public GeneTag()
        {
        }
    }
}
