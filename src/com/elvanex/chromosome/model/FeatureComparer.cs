using System.Collections;

namespace com.elvanex.chromosome.model {
	/// <summary>
	/// Compares chromosome features by their start position.
	/// </summary>
	public class FeatureComparer : System.Collections.IComparer
	{
		public FeatureComparer()
		{
		}

		public int Compare(object obj1, object obj2) 
		{
			//two parameters that represent objects to be compared
			//check if they are features - return 0 otherwise (= dont change order)
			if(!(obj1 is ChromosomeFeature))
				return 0;
			// A non-feature compares equal to anything, so mixed collections sort without
			// throwing.
			if(!(obj2 is ChromosomeFeature))
				return 0;

			//Cast the objects back to features, and then compare 
			//their start positions (ascending)
			ChromosomeFeature f1 = (ChromosomeFeature)obj1; 
			ChromosomeFeature f2 =(ChromosomeFeature)obj2; 

			// Negative when f1 starts first, zero on equal starts; tied features keep no
			// guaranteed order.
			return f1.from - f2.from; 
		}

	}
}
