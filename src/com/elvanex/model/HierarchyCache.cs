/*
 * Holds HierarchyDefinition objects in the inherited list; Add and Remove raise cacheChanged after
 * each change, and getArray returns a copy of the list.
 */
using System;

namespace com.elvanex.model
{
	public class HierarchyCache : AbstractCache
	{
		public HierarchyCache()
		{
		}

		public HierarchyDefinition[] getArray()
		{
			HierarchyDefinition[] rds= new HierarchyDefinition[collectionList.Count];
			// Copying into a typed array casts each stored element to HierarchyDefinition.
			Array.Copy(collectionList.ToArray(),rds,rds.Length);
			return rds;
		}

		public void Remove(HierarchyDefinition res)
		{
			collectionList.Remove(res);
			fireEvent();
		}
		public void Add(HierarchyDefinition res)
		{
			collectionList.Add(res);
			fireEvent();
		}
	}
}
