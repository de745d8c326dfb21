/*
 * Defines a fixed-length numeric vector that can be read by position or by header name, with name
 * lookups memoised in a shared table. Its concrete form stores values either in its own array or
 * as one row of a two-dimensional array.
 */
namespace com.elvanex.stats
{
	using System;
	using com.elvanex.util;
	using System.Collections;

	/// <summary>
	/// A vector is number of values and an ID to 
	/// describe what those values are.
	/// </summary>
	[Serializable]
	public abstract class Vector
	{
		protected int dimension;

		public abstract double getValue (int i);

		public abstract void setValue (double v, int i);

		protected string[] headers;

		protected Hashtable headersCache;

		public Vector(int d)
		{
			dimension = d;
		}	

		public Hashtable HeadersCache
		{
			get 
			{
				return headersCache;
			}
			set 
			{
				headersCache = value;
			}
		}

		public string[] Headers
		{
			get 
			{
				return headers;
			}
			set 
			{
				headers = value;
			}
		}

		public int Length
		{
			get 
			{
				return dimension;
			}
		}

		/// <summary>
		/// Returns 0 when there are no headers or no header matches. Only found names are cached,
		/// so a missing name is rescanned on every call.
		/// </summary>
		public double this[string index]
		{
			get 
			{
				if (headers == null)
					return 0;
				if (headersCache == null)
					headersCache = new Hashtable ();
				lock (headersCache) {
					if (headersCache.ContainsKey(index)) {
						return this[(int)headersCache[index]];
					}
					for (int a = 0;a<headers.Length;a++) 
					{
						if (headers[a].Equals(index)) {
							headersCache.Add (index,a);							
							return this[a];
						}
					}

					return 0;
				}
			} 
		}

		public double this[int index]
		{
			get 
			{
				return getValue (index);
			}
			set 
			{
				setValue (value, index);
			}
		}

		public void checkDimension (int r) 
		{
			if (r < 0 || r >= dimension)
				throw new System.ArgumentOutOfRangeException ();
		}

	}

	[Serializable]
	public class PopulatedVector : Vector 
	{
		double[] data;
		double[,] pdata;
		int dim;

		public PopulatedVector(int d, double[] v):base(d)
		{
			this.data = v;
		}

		/// <summary>
		/// Reads and writes go to row adim of v, so changes show up in the caller's array.
		/// </summary>
		public PopulatedVector(int d, double[,] v, int adim) : base (d)
		{
			this.pdata =v;
			this.dim = adim;
		}

		/// <summary>
		/// Bounds are checked against the length given to the base constructor, not against the
		/// size of the array.
		/// </summary>
		public override double getValue (int d) 
		{
			checkDimension(d);
			if (pdata != null)
				return pdata[dim,d];
			else
				return data[d];
		}


		public override void setValue (double v, int d) 
		{
			checkDimension(d);
			if (pdata != null)
				pdata[dim,d] = v;
			else
				data[d] = v;
		}
		
	}
}
