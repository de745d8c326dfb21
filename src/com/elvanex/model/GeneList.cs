/*
 * Keeps a two-way mapping between gene names and integer indices in two Hashtables held as exact
 * inverses of each other, and exposes the names through ICollection.
 */
using System;
using System.Collections;

namespace com.elvanex.model
{

/*
 * This maps gene names to their index and back.
 *
 * these are supposed to index the matricies as well..
 */
public class GeneList : ICollection
{
	protected Hashtable genes;
	protected Hashtable inds;


	public GeneList()
	{
		genes = new Hashtable() ;
		inds = new Hashtable();
	}

	/// <summary>
	/// True as soon as any position set in sel is an index held here.
	/// </summary>
	public bool isInSelection(Selection sel)
	{
		for (int i = 0 ; i < sel.Length ; i++ )
			if ( sel[i] && inds.ContainsKey(i))
				return true;
		return false;
	}
	/// <summary>
	/// A name already present is ignored even with a new index; the index must not belong to
	/// another name, or inds.Add throws.
	/// </summary>
	public void Add(string gene, int ind)
	{
		if ( !genes.ContainsKey(gene) )
		{
			genes.Add(gene , ind);
			inds.Add(ind , gene);
		}
	}	

	public void Remove(string gene)
	{
		if ( genes.ContainsKey(gene))
		{
			int ind = (int) genes[gene];
			genes.Remove(gene);
			inds.Remove(ind);
		}
	}

	public void Remove(int ind)
	{
		if ( inds.ContainsKey(ind))
		{
			string gene = (string)inds[ind];
			genes.Remove(gene);
			inds.Remove(ind);
		}
	}

	public object SyncRoot {
		get{
			return this;
		}
	}
	public bool IsSynchronized {
		get{
			return false;
		}
	}


	public void CopyTo(Array ar, int a)
	{
		genes.Keys.CopyTo(ar,a);
	}

	public int Count {
		get{
			return genes.Keys.Count;
		}

	}

	/// <summary>
	/// Enumeration, Count and CopyTo cover gene names only, not indices.
	/// </summary>
	public IEnumerator GetEnumerator()
	{
		return genes.Keys.GetEnumerator();
	}
}




//end namespace
}
