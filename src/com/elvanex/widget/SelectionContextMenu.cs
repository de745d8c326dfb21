/*
 * Keeps a context menu in step with the shared selection table. It fills itself at construction
 * and then follows the table's NEW, MDELETE and MODIFY events. Two hashtables map selection names
 * to menu items and back, and every add or remove updates both. Clicking an item maps it back to a
 * name, fetches the current Selection from the table and raises shandler. In AllSelections mode,
 * orphan selections and sets are listed, with each set's inner selections as a submenu. In
 * SelectionSetsOnly mode, only sets are listed, with no submenus.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using sel = com.elvanex.model;
using com.elvanex.command;

namespace com.elvanex.widget
{
	public class SelectionContextMenu : ContextMenu
	{
		/// <summary>
		/// Raised by SelectionClick with the selection behind the clicked item.
		/// </summary>
		public event SelectionEventHandler shandler=null;
		public enum Mode
		{
			SelectionSetsOnly,
			AllSelections
		};
		protected sel.SelectionDataChangedEventHandler dataHandler=null;
		/// <summary>
		/// init reads this, so the Mode constructor assigns it before calling init; the
		/// parameterless constructor keeps AllSelections.
		/// </summary>
		Mode mode = Mode.AllSelections;
		/// <summary>
		/// Name to MenuItem; includes inner selections of sets, which map to submenu items.
		/// </summary>
		protected Hashtable selectionToMenuItemTable;
		/// <summary>
		/// MenuItem to name; the reverse of selectionToMenuItemTable and kept in step with it.
		/// </summary>
		protected Hashtable menuItemToSelectionTable;
		private EventHandler sevent;
		public SelectionContextMenu()
		{
			init();
		}

		/// <summary>
		/// Detaches from the selection table only if Dispose has not already cleared dataHandler.
		/// </summary>
		~ SelectionContextMenu()
		{
			System.Console.WriteLine("removing edit popup");
			if (dataHandler!=null) CommandObjectManager.getHandle().getSelectionTable().selectionChangedHandler-=dataHandler;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && dataHandler!=null)
			{
				CommandObjectManager.getHandle().getSelectionTable().selectionChangedHandler-=dataHandler;
				// Cleared so the finalizer does not detach a second time.
				dataHandler=null;
			}
			base.Dispose(disposing);
		}
		public SelectionContextMenu(Mode mm)
		{
			mode = mm;
			init();
		}

		/// <summary>
		/// sender is the clicked MenuItem; senders that are not in the item-to-name table raise
		/// nothing.
		/// </summary>
		public void SelectionClick (object sender, EventArgs args)
		{

			 if (menuItemToSelectionTable.ContainsKey(sender))
			 {
				 string ss = (string) menuItemToSelectionTable[sender];
				
				 if (ss!=null)
				 {
					
					 // The selection is looked up by name at click time; if the table yields null,
					 // no event is raised.
					 sel.Selection s = (sel.Selection)CommandObjectManager.getHandle().getSelectionTable()[ss];

					 if (s!=null && shandler!=null)
						 shandler(this,new SelectionEventArgs(s));
				 }
			 }
		}

		/// <summary>
		/// NEW adds one alias, MDELETE removes each alias in a list, and MODIFY refreshes one
		/// item's text; other reasons are ignored.
		/// </summary>
		public void selectionDataChanged(sel.SelectionDataChangedArgs args)
		{
			if (args.CHANGETYPE==sel.SelectionDataChangedArgs.Reason.NEW)
			{
				sel.Selection s = (sel.Selection)CommandObjectManager.getHandle().getSelectionTable()[args.Alias];			
				if (s!=null)
					addSelection(s);
			}
			else if (args.CHANGETYPE == sel.SelectionDataChangedArgs.Reason.MDELETE)
			{
				for (int i=0;i<args.Aliases.Length;i++)
					removeSelection(args.Aliases[i]);
			}
			else if (args.CHANGETYPE == sel.SelectionDataChangedArgs.Reason.MODIFY)
			{
				
				sel.Selection s = (sel.Selection)CommandObjectManager.getHandle().getSelectionTable()[args.Alias];			
				if (s!=null) SelectionNameChange(s);				
			}
		}

		public void removeSelection(string name)
		{
			if (selectionToMenuItemTable.ContainsKey(name))
			{
				MenuItem mi = (MenuItem)selectionToMenuItemTable[name];
				// Removes the item from whichever menu holds it, so top-level items and submenu
				// items are both handled.
				mi.Parent.MenuItems.Remove(mi);
				selectionToMenuItemTable.Remove(name);
				menuItemToSelectionTable.Remove(mi);
			}
		}
		
		public void removeSelection(sel.Selection sel)
		{
			if (this.selectionToMenuItemTable.ContainsKey(sel.Name))
			{
				MenuItem mi = (MenuItem)this.selectionToMenuItemTable[sel.Name];
				mi.Parent.MenuItems.Remove(mi);
				this.selectionToMenuItemTable.Remove(sel.Name);
				this.menuItemToSelectionTable.Remove(mi);
			}
		}
		public  void addSelection(sel.Selection sel)
		{
			try
			{
				if (mode == Mode.AllSelections)
				{
					// The new item is added before any existing item with the same name is
					// removed, so re-adding a selection replaces it and moves it to the end.
					MenuItem mi = this.MenuItems.Add(sel.DisplayName,sevent);
					if (this.selectionToMenuItemTable.ContainsKey(sel.Name))
					{
						MenuItem mi1 = (MenuItem)this.selectionToMenuItemTable[sel.Name];
						mi1.Parent.MenuItems.Remove(mi1);
						this.menuItemToSelectionTable.Remove(mi1);
						selectionToMenuItemTable.Remove(sel.Name);
					}
					this.selectionToMenuItemTable.Add(sel.Name,mi);
					this.menuItemToSelectionTable.Add(mi,sel.Name);
					if(sel is com.elvanex.model.SelectionSet)
					{
						com.elvanex.model.Selection[] sa = ((com.elvanex.model.SelectionSet)sel).InnerSelections;
					
						// Hashtable.Add throws if an inner name is already mapped; the catch below
						// then ends the loop early.
						for (int i=0;i<sa.Length;i++)
						{
							MenuItem mi1 = mi.MenuItems.Add(sa[i].DisplayName,sevent);
							this.selectionToMenuItemTable.Add(sa[i].Name,mi1);
							this.menuItemToSelectionTable.Add(mi1,sa[i].Name);
						}
					}
				}
				else
				if (mode == Mode.SelectionSetsOnly)
				{
					if (sel is com.elvanex.model.SelectionSet)
					{
						MenuItem mi = this.MenuItems.Add(sel.DisplayName,sevent);
						this.selectionToMenuItemTable.Add(sel.Name,mi);
						this.menuItemToSelectionTable.Add(mi,sel.Name);
					}
				}
			}
			catch(Exception e)
			{
				Console.WriteLine(e.StackTrace);
			}
		}

		/// <summary>
		/// Only the item text changes; its position and any submenu items stay as they are.
		/// </summary>
		public void SelectionNameChange(sel.Selection sel)
		{
			
				if (this.selectionToMenuItemTable.ContainsKey(sel.Name))
				{
					MenuItem mi = (MenuItem)this.selectionToMenuItemTable[sel.Name];
					mi.Text = sel.DisplayName;
				}
			
		}
		/// <summary>
		/// Subscribes to table events, then adds orphan selections (AllSelections only) before
		/// sets, which sets the initial menu order.
		/// </summary>
		protected void init()
		{
			dataHandler=
			new com.elvanex.model.SelectionDataChangedEventHandler(selectionDataChanged);
			CommandObjectManager.getHandle().getSelectionTable().selectionChangedHandler+=dataHandler;
	
			sevent = new EventHandler(SelectionClick);
			sel.SelectionTable st = CommandObjectManager.getHandle().getSelectionTable();
			selectionToMenuItemTable = new Hashtable();
			menuItemToSelectionTable = new Hashtable();
		
			if(mode == Mode.AllSelections)
			{
				foreach(string namex in st.orphanSelectionTable.Keys)
				{
					sel.Selection s = (sel.Selection)st.orphanSelectionTable[namex];
					addSelection(s);
			
				}
			}
			foreach(string namex in st.selectionSetList.Keys)
			{
			
				sel.Selection s = (sel.Selection)st.selectionSetList[namex];
				
				addSelection(s);
			}

		}

		/// <summary>
		/// Items inserted here are not in either map, so selection events and SelectionClick ignore
		/// them.
		/// </summary>
		public void addMenuItem(MenuItem mi, int pos)
		{
			this.MenuItems.Add(pos,mi);
		}
	}
}
