using System;
using System.Collections;

namespace com.elvanex.model
{

	/// <summary>
	/// The base collection for managing selections.
	/// </summary>
	[Serializable()]
	public class SelectionTable : System.Collections.Hashtable, 
		System.Runtime.Serialization.IDeserializationCallback
	{
#region eventhandling
		
	    [NonSerialized()]
  	    private SelectionDataChangedEventHandler selectionChanged;
		public SelectionHelper SelectionHelper;
		/// <summary>
		/// Add and remove are synchronized, but raising the event reads the delegate field without
		/// locking.
		/// </summary>
		public event SelectionDataChangedEventHandler selectionChangedHandler {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]add {selectionChanged += value;}[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]remove {selectionChanged -= value;}}

#endregion
 
   /// <summary>
   /// The running count used to build unique selection names. The name
   /// convention of a basic selection is selection plus count. Each new
   /// name increments the count. Thus, the first name will be selection1,
   /// the second selection2, and so on.
   /// </summary>
   protected int selectionCount = 1;
    /// <summary>
    /// This table holds all complex selections (selection sets), keyed by
    /// their names.
    /// </summary>
	[NonSerialized()]
	   public Hashtable selectionSetList = new Hashtable();
    /// <summary>
    /// A collection to house all orphen selctions. That is, all basic 
    /// selections not associated with a complex selction.
    /// </summary>
	[NonSerialized()]
	   public Hashtable orphanSelectionTable = new Hashtable();
    /// <summary>
    /// This is a list of all basic selections which are a child of a 
    /// complex selection.
    /// </summary>
	[NonSerialized()]
	   public Hashtable childrenSelectionTable = new Hashtable();
     /// <summary>
	 /// Returns the names of all selections in this table
     /// </summary>
	public string[] AllSelections
	{
		get
		{
			string[] tmp_selections = new String[Keys.Count];
			int i=0;
			foreach(String s in Keys)
				tmp_selections[i++] = s;
			return tmp_selections;
		}  
	}
	
	/// <summary>
	/// After deserialization the table is emptied and the side tables are rebuilt as Hashtable
	/// instances, so no selections survive a round trip.
	/// </summary>
	public override void OnDeserialization(Object o)
	{
		selectionSetList = new Hashtable();
		orphanSelectionTable = new Hashtable();
		childrenSelectionTable = new Hashtable();
		this.Clear();
	}
	
	/// <summary>
	/// Returns <paramref name="baseName" /> if no selection has that name yet.
	/// Otherwise tacks on a count and keeps incrementing it until the
	/// resulting name is unique.
	/// </summary>
	/// <param name="baseName"> The name (alias) of this new selection</param>
	/// <returns>
	/// Returns a unique alias for this selection, if needed with a 
	/// monotonically increasing appended value. 
	/// </returns>
	protected string getNewSelectionName(string baseName)
	{
		if(!this.ContainsKey(baseName))
			return baseName;

		// Uses the shared counter, so suffixes are not per base name: "a" may become "a7" if six
		// names were issued before.
		String newName = baseName + selectionCount++;
		// build an alias
		while(this.ContainsKey(newName))
			newName = baseName + selectionCount++;
		return newName;
	}

	/// <summary>
	/// Always consumes at least one count, even when "selection1" is free, so the counter only
	/// grows until Clear resets it.
	/// </summary>
	protected string getNewSelectionName()
	{
		String baseName = "selection";
		String newName = baseName + selectionCount++;
		// build an alias
		while(this.ContainsKey(newName))
			newName = baseName + selectionCount++;
		return newName;
	}
	
	public void addSelection(Selection ss)
	{
		if (ss == null) return;
		this.addSelection(ss, true);
	}

	
	/// <summary>
	/// Removes each named selection that exists, raises one MDELETE listing the removed names plus
	/// the inner names of removed sets, then raises MODIFY for each parent set that is still in the
	/// table. Unknown names are skipped.
	/// </summary>
	public void removeSelections(string[] sels)
	{
	    Hashtable changedStuff = new Hashtable();
		Hashtable affectedList = new Hashtable();
		for (int i=0; i<sels.Length; i++)
		{
			if(this.ContainsKey(sels[i]))
			{
				Selection ss = (Selection) this[sels[i]];
				if (ss.parent != null)
				{
					// Detaching from the parent first marks the parent for recalculation before
					// its MODIFY event.
					ss.parent.removeSelection(ss);
					if (!affectedList.ContainsKey(ss.parent.Name))
						affectedList.Add(ss.parent.Name, null);
				}
				if (!changedStuff.ContainsKey(sels[i]))
					changedStuff.Add(sels[i],null);
				if (ss is SelectionSet)
				{
                    foreach(Selection s in ((SelectionSet)(ss)).InnerSelections)
					{
						if (!changedStuff.ContainsKey(s.Name)) changedStuff.Add(s.Name,null);
					}
				}
				this.Remove(sels[i]);
			}
		}
		
		string[] rmSel = new string[changedStuff.Keys.Count];
		int k = 0;
		foreach(string s in changedStuff.Keys)
		{
			rmSel[k++] = s;
		}
		if (selectionChanged != null)
				selectionChanged(new SelectionDataChangedArgs(
					SelectionDataChangedArgs.Reason.MDELETE,
					rmSel));
		foreach (string s in affectedList.Keys)
		{
			if (this.ContainsKey(s))
			{
				this.modifySelection(s);
			}
		}
	}

	public void modifySelection(String ss)
	{
		
		if (selectionChanged != null)
			selectionChanged(new SelectionDataChangedArgs(
				SelectionDataChangedArgs.Reason.MODIFY, 
				ss));
	}
       
	
	/// <summary>
	/// The incoming name is always replaced with a generated "selectionN" name, so callers must
	/// read ss.Name afterwards.
	/// </summary>
	protected void addSelection(Selection ss, bool notify)
	{
		if (ss == null) return;
		ss.Name = this.getNewSelectionName();
		
		this.Add(ss.Name, ss);
		if (notify)
		{
			if (selectionChanged != null) 
				selectionChanged(new SelectionDataChangedArgs(
					SelectionDataChangedArgs.Reason.NEW, 
					ss.Name));
		}
	}

	/// <summary>
	/// Removes all selections from this table
	/// </summary>
	public void Reset()
	{
		this.Clear();
	}
    public override void Clear()
	{
	    // Removing through removeSelections first makes listeners receive an MDELETE for every
	    // name before the table empties.
	    String[] tmp = this.AllSelections;
		this.removeSelections(tmp);
		base.Clear();
		// Restarts numbering so the next generated name is selection1 again.
		selectionCount = 1;
		selectionSetList.Clear();
		childrenSelectionTable.Clear();
		orphanSelectionTable.Clear();

		if(selectionChanged!=null)
		  {
		  try
		    {
		    int res = selectionChanged.GetInvocationList().Length;
		    Console.WriteLine("Seleciton table no listners= "+res);
		    for(int i=0; i<res; i++)
		      Console.WriteLine(selectionChanged.GetInvocationList()[i]);
		    }
		  catch(Exception) {}
		  }
	}
	
	

	/// <summary>
	/// Adds a selection to this table. The selection can
	/// either be a <see cref="Selection"/> or a 
	/// <see cref="SelectionSet"/>.
	/// </summary>
	/// <param name="key">
	/// A string representation of the name of the selection.
	/// </param>
	/// <param name="val">
	/// an object of either <see cref="Selection"/> or <see cref="SelectionSet"/>
	/// </param>
	public override void Add(object key, object val)
	{
		// Entries whose key is not a string or whose value is not a Selection are dropped without
		// error.
		if ((key is String) && (val is Selection))
		{
		    base.Add(key, val);
		    Selection mySel  = (Selection) val;
		    mySel.SelectionHelper = this.SelectionHelper;

		    if (val is SelectionSet)
			{
				selectionSetList.Add(key, val);
				SelectionSet myNewVal = (SelectionSet)val;
				for (int i=0; i<myNewVal.InnerSelections.Length; i++)
				{
					// Inner selections are renamed to be unique in this table before being stored,
					// so their names may change on insertion.
					myNewVal.InnerSelections[i].Name = 
						this.getNewSelectionName(myNewVal.InnerSelections[i].Name);
				base.Add(myNewVal.InnerSelections[i].Name, 
						myNewVal.InnerSelections[i]);
					myNewVal.InnerSelections[i].parent = (SelectionSet)val;
					myNewVal.SelectionHelper = this.SelectionHelper;
					if(!childrenSelectionTable.ContainsKey(myNewVal.InnerSelections[i].Name))
					childrenSelectionTable.Add(myNewVal.InnerSelections[i].Name, 
						myNewVal.InnerSelections[i]);
				}
			}
			else
			{
				if(!orphanSelectionTable.ContainsKey(mySel.Name))
					orphanSelectionTable.Add(mySel.Name, mySel);
			}
		}
	}



	public override void Remove(object key)
	{
		if (!this.ContainsKey(key)) return;
		Selection s = (Selection) this[key];
		if (s is SelectionSet)
		{
			SelectionSet ss = (SelectionSet) s;
			if (selectionSetList.ContainsKey(key)) 
				selectionSetList.Remove(key);
			for (int i=0; i<ss.InnerSelections.Length; i++)
			{
			    base.Remove(ss.InnerSelections[i].Name);
			    if(childrenSelectionTable.ContainsKey(ss.InnerSelections[i].Name))
				childrenSelectionTable.Remove(ss.InnerSelections[i].Name);
			}
			// Removes by the object rather than the key, so it does not affect the entry already
			// removed by key above.
			selectionSetList.Remove(s);
		}
		else
		{
			if (orphanSelectionTable.ContainsKey(s.Name))
				orphanSelectionTable.Remove(s.Name);
		}
		base.Remove(key);
	}
	}
}
