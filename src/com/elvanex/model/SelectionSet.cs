/*
 * Groups selections into one whose bits are the union of its members' bits, rebuilt lazily
 * whenever recalc is set. Reading the indexer runs recalcAll, which rebuilds the union and then
 * works out either one shared color or a color for each index. removeSelection drops a member and
 * sets recalc so the next read rebuilds.
 */
using System;
using System.Collections;

namespace com.elvanex.model
{
	/// <summary>
	/// A basic collection class for grouping <em>Basic</em> selections.
	/// </summary>
	[Serializable()]
	public class SelectionSet : Selection, ICloneable
	{
		public Selection[] InnerSelections;
		
		/// <summary>
		/// An integer storing the flag for the boolean operand for this 
        /// selection set.
		/// </summary> 
		public int mode;
		public string Details;
		/// <summary>
		/// Starts true, so InnerSelections must be assigned before the first indexer read.
		/// </summary>
		private bool recalc = true;
		
		public SelectionSet(Int32 size) : base(size)
		{}

		public SelectionSet(Int32 size, bool def) : base(size, def)
		{}

		public SelectionSet(bool[] obj) : base(obj)
		{}

		public SelectionSet(Selection[] sels, Int32 size) : base(size)
		{
			InnerSelections = sels;
			this.recalcAll();
		}

	
		/// <summary>
		/// Each member must be no longer than this set, since the member's indices are written
		/// here.
		/// </summary>
		protected void recalcAll()
		{
			for (int i=0; i<base.Length; i++) this[i] = false;
			for (int i=0; i<InnerSelections.Length; i++)
			{
				for (int j=0; j<InnerSelections[i].Length; j++)
					if (InnerSelections[i][j]) this[j] = true;
			}     	
			recalc = false;
			if (InnerSelections.Length == 0) return;
			this.PrincipleColor = InnerSelections[0].PrincipleColor;
			bool complex = false;
			for (int i=0; i<InnerSelections.Length; i++)
			{
				if (InnerSelections[i].ComplexColor)
				{
					complex = true;
					break;
				}
				if (InnerSelections[i].PrincipleColor != this.PrincipleColor)
				{
					complex = true;
					break;
				}
			}
			if (!complex) return;
			this.ComplexColor = true;
			
			// Each index gets the color of the first member, in array order, that has that bit:
			// red {0,1} and blue {1,2} give 0 and 1 red and 2 blue, and indices set by no member
			// get no entry.
			colorMap = new Hashtable();
			for (int i=0; i<InnerSelections[0].Length; i++)
			{
				for (int j=0; j<InnerSelections.Length; j++)
				{
					if (InnerSelections[j][i])
					{
						colorMap.Add(i, InnerSelections[j].PrincipleColor);
						break;
					}
				}
			}
		}
		
		public void colorChange()
		{
			// Needs at least one member, because it reads InnerSelections[0].
			this.PrincipleColor = InnerSelections[0].PrincipleColor;
			bool complex = false;
			for (int i=0; i<InnerSelections.Length; i++)
			{
				if (InnerSelections[i].ComplexColor)
				{
					complex = true;
					break;
				}
				if (InnerSelections[i].PrincipleColor != this.PrincipleColor)
				{
					complex = true;
					break;
				}
			}
			if (!complex) return;
			this.ComplexColor = true;
			
			colorMap = new Hashtable();
			for (int i=0; i<InnerSelections[0].Length; i++)
			{
				for (int j=0; j<InnerSelections.Length; j++)
				{
					if (InnerSelections[j][i])
					{
						colorMap.Add(i, InnerSelections[j].PrincipleColor);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Hides the base indexer, so only reads made through a SelectionSet reference trigger the
		/// rebuild.
		/// </summary>
		public new bool this[int index]
		{
			get
			{
				if (recalc) recalcAll();
				return bitArray[index];
			}
			set
			{
				bitArray[index] = value;
				noSelected = -1;
			}
		}

		public void removeSelection(Selection sel)
		{
			int index = -1;
			for (int i=0; i<InnerSelections.Length; i++)
			{
				if (InnerSelections[i].Name == sel.Name)
				{
					index = i;
					break;
				}
			}
			if (index == -1) return;
			// Only the first member with a matching Name is removed; with three members and index
			// 1, element 0 is kept and element 2 shifts into slot 1.
			Selection[] temp = new Selection[InnerSelections.Length - 1];
			System.Array.Copy(InnerSelections, 0, temp, 0, index);
			if (index != temp.Length) 
				System.Array.Copy(InnerSelections, index+1, temp, index, 
					temp.Length - index);
			InnerSelections = temp;
			recalc = true;
		}
	}
}
