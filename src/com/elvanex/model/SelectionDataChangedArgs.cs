/*
 * Carries the change kind and the affected selection name or names to subscribers of
 * selection-change events, with one name for single changes and an array for batches.
 */
using System;

namespace com.elvanex.model
{
	public delegate void SelectionDataChangedEventHandler(SelectionDataChangedArgs args);

	public class SelectionDataChangedArgs : EventArgs
	{
       public enum Reason { NEW, MODIFY, DELETE, MDELETE };
	   public Reason CHANGETYPE;
	   public string[] Aliases;
	   public string Alias;
	   public SelectionDataChangedArgs(Reason reason,string al)
		   {
		   CHANGETYPE = reason; 
		   Alias = al;
		   }
	   public SelectionDataChangedArgs(Reason reason,string[] al)
		   {
		   CHANGETYPE = reason; 
		   Aliases = al;
		   }
	}
}
