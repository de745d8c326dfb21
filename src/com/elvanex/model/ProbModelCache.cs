/*
 * Keeps a list of model collections in the inherited collectionList and calls the inherited
 * fireEvent after every add or remove, whether of a whole collection or of one result inside a
 * collection. getArray copies the list into a new typed array, so changing that array leaves the
 * list as it is.
 */
using System;
using com.elvanex.widget.prob;
namespace com.elvanex.model
{
    /// <summary>
    /// Summary description for ProbModelCache.
    /// </summary>
    public class ProbModelCache : AbstractCache
    {
        public ProbModelCache()
        {

        }
        public EMModelCollection[] getArray()
        {
            EMModelCollection[] modelCollections = new EMModelCollection[collectionList.Count];
            Array.Copy(collectionList.ToArray(), modelCollections, modelCollections.Length);
            return modelCollections;
        }
        public void Remove(EMModelCollection col, com.elvanex.stats.EMModelResult res)
        {
            col.removeEMResult(res);
            fireEvent();
        }
        public void Add(EMModelCollection col, com.elvanex.stats.EMModelResult res)
        {
            col.addEMResult(res);
            fireEvent();
        }        
        public void Remove(EMModelCollection col)
        {
            collectionList.Remove(col);
            fireEvent();
        }
        public void Add(EMModelCollection col)
        {
            collectionList.Add(col);
            fireEvent();
        }
      
    }
}
