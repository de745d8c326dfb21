/*
 * Wraps a Selection of boolean flags, forwarding indexing, Length, NoSelected and ToString to it,
 * and raises SelectionChangedHandler when the whole selection is replaced or reset. setSelected
 * clears every flag, sets the given indices, then fires once. The selection must be assigned
 * before most members are used; isSelected returns false while it is null.
 */
using com.elvanex.model;

namespace com.elvanex.widget
{
    /// <summary>
    /// Summary description for SelectionModel.
    /// </summary>
    public class SelectionModel
    {
        protected Selection selection;
        public event SelectionEventHandler SelectionChangedHandler = null;
        public SelectionHelper helper = null;


        public SelectionModel()
        {
            // do nothing this is here for serialization
        }
        /// <summary>
        /// this[...] will delegate the functionallity to the wrapped model.
        /// </summary>
        public bool this[int index]
        {
            // Changes one flag without calling fireEvent, so listeners are not told.
            set
            {
                // set on the wrapped model. 
                selection[index] = value;
            }
            get
            {
                return selection[index];
            }
        }
        public void fireEvent()
        {
            if (SelectionChangedHandler != null)
                SelectionChangedHandler( this, new SelectionEventArgs( selection ) );
        }
        public Selection Selection
        {
            get
            {
                return selection;
            }
            set
            {
                selection = value;
                fireEvent();
            }
        }
        public int Length { get { return selection.Length; } }
        public int NoSelected { get { return selection.NoSelected; } }
        public override string ToString()
        {
            return selection.DisplayName;
        }

        /// <summary>
        /// An empty array just clears every flag; for example, {2, 4} on a length-5 selection
        /// leaves only 2 and 4 true.
        /// </summary>
        public void setSelected( int[] val )
        {
            int i = 0;
            for (; i < selection.Length; i++ )
                selection[i] = false;
            for (i = 0; i < val.Length; i++)
                selection[val[i]] = true;
            fireEvent();
        }
        /// <summary>
        /// Makes this index the only selected one, clearing all others.
        /// </summary>
        public void setSelected(int val)
        {
            int[] myArr = new int[1];
            myArr[0] = val;
            setSelected(myArr);
        }
        public bool isSelected( int ii )
        {
            if (selection == null) return false;
            // Indices at or past Length give false instead of reaching the wrapped indexer;
            // negative ones are not caught here.
            if (selection.Length <= ii)
                return false;
            return selection[ii];
        }
    }
}
