#region

using System;
using System.Collections;
using System.Drawing;

#endregion

namespace com.elvanex.model
{
    /// <summary>
    ///  Overall idea, every gene has a selection value
    /// or probe has selection value attached with it.
    /// selection is a boolean array which takes 1 at the index
    /// position if the obj is selected and 0 otherwise.
    /// with each selection we attach a color which is in the color
    /// list. Or complete color table can be assigned to one selection
    /// </summary>
    [Serializable]
    public class Selection : ICloneable
    {
        public BitArray bitArray;
        /// <summary>
        ///  number of the genes/probes selected
        /// </summary>
        protected int noSelected;

        public SelectionSet parent;
        public Hashtable termPredictions;
        public string Details;
        /// <summary>
        /// Some times we may want to have multiple color in
        /// the one selection, like in case of the cluster,
        /// so for the cluster selection we will have a color-map
        /// from geneindex to color.
        /// </summary>
        public Hashtable ColorMap
        {
            get { return colorMap; }
            // Assigning a map turns per-item coloring on and assigning null turns it off, so
            // ComplexColor follows the map unless it is set directly.
            set
            {
                colorMap = value;
                if (colorMap == null)
                    ComplexColor = false;
                else
                    ComplexColor = true;
            }
        }
        public bool hasIntersection(Selection sel)
        {
            // Selections of different lengths are treated as disjoint instead of comparing a
            // common prefix.
            if (sel.Length != Length) return false;
            for (int i = 0; i < Length; i++)
            {
                if (this[i] && sel[i])
                    return true;
            }
            return false;
        }
        public SelectionHelper SelectionHelper = null;
        /// <summary>
        ///  name is used to identify the selction element,
        /// this is the unique name
        /// </summary>
        public string Name = "No name";
        protected string displayName;
        /// <summary>
        ///  display name is used to display the selction element name,
        /// it can be non unique name
        /// </summary>
        public string DisplayName
        {
            get
            {
                // An empty or null display name falls back to Name.
                if (displayName == null || displayName.Length == 0)
                    return Name;
                return displayName;
            }
            set { displayName = value; }
        }
        /// <summary>
        ///  No. of genes/probes selected
        /// </summary>
        public int NoSelected
        {
            get
            {
                // A count of -1 marks the cached count as stale; it is rebuilt here by scanning
                // every bit, so reading this after each indexer write costs one full pass over the
                // array.
                if (noSelected == -1)
                {
                    noSelected = 0;
                    for (int i = 0; i < Length; i++)
                        if (this[i])
                            noSelected++;
                }
                return noSelected;
            }
        }
        /// <summary>
        ///  in this selection color for the given
        /// gene/probe
        /// </summary>
        public Color getColor(int i)
        {
            if (!ComplexColor)
                return principleColor;
            else if (colorMap == null)
                return principleColor;
            else if (!colorMap.Contains(i))
                return principleColor;
            else
            {
                // A map value that is not a Color falls back to the main color instead of
                // throwing.
                try
                {
                    return (Color)colorMap[i];
                }
                catch (Exception)
                {
                    return principleColor;
                }
            }
        }
        protected Color principleColor = Color.Red;
        /// <summary>
        /// If this bit is fallse, we will use only one color in the selection,
        /// if it is true and colormap is not null, we will use the color map for
        /// deciding the color for each gene in this.
        /// </summary>
        public bool ComplexColor = false;
        protected Hashtable colorMap = null;
        /// <summary>
        /// this is the principle color of this selection,
        /// if the complex color is true and ColorMap is not null,
        /// we will not used this color
        /// </summary>
        public Color PrincipleColor
        {
            get { return principleColor; }
            set
            {
                // Setting the main color always drops back to single-color mode even when a map is
                // still held.
                principleColor = value;
                ComplexColor = false;
            }
        }

        public object Tag = new ArrayList();

        public Selection(int size)
        {
            bitArray = new BitArray(size);
            noSelected = 0;
        }
        public Selection(int size, bool def)
        {
            noSelected = 0;
            bitArray = new BitArray(size, def);
            // BitArray(size, true) sets every bit, so the count equals size without a scan.
            if (def)
                noSelected = size;
        }

        public Selection(bool[] obj)
        {
            bitArray = new BitArray(obj);
            // The count is unknown for an arbitrary bool array, so it starts stale and is computed
            // on first read of NoSelected.
            noSelected = -1;
        }
        /// <summary>
        /// clone
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            bool[] dumpArray = new bool[bitArray.Count];
            bitArray.CopyTo(dumpArray, 0);
            Selection ret = new Selection(dumpArray);
            // PrincipleColor is set first because its setter clears ComplexColor; setting it after
            // the color map would switch the map off in the copy.
            ret.PrincipleColor = PrincipleColor;
            if (ComplexColor)
            {
                ret.ComplexColor = true;
                // The color map is shared by reference, so changing an entry through either
                // selection shows in both.
                ret.ColorMap = ColorMap;
            }
            ret.DisplayName = DisplayName;
            // Tag is assumed to hold an ArrayList; a Tag of any other type makes this cast throw.
            if (Tag != null && ((ArrayList)Tag).Count > 0)
                ret.Tag = new ArrayList((ArrayList)Tag);
            else
                ret.Tag = new ArrayList();
            return ret;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is Selection))
                return false;
            Selection s = (Selection)obj;
            if (s.Length != Length)
                return false;
            // Comparing counts first rejects most unequal selections before the bit-by-bit loop;
            // colors, names and Tag play no part in equality.
            if (s.NoSelected != NoSelected)
                return false;
            for (int i = 0; i < s.Length; i++)
                if (s[i] != this[i])
                    return false;
            return true;
        }

        public override int GetHashCode()
        {
            // The hash stays per-instance, so two selections that compare equal can still get
            // different hash codes in a Hashtable.
            return base.GetHashCode();
        }

        public bool this[int index]
        {
            get { return bitArray[index]; }
            set
            {
                bitArray[index] = value;
                // Any write invalidates the cached count, even when the bit keeps its value, so
                // the next NoSelected read rescans.
                noSelected = -1;
            }
        }

        public int Length
        {
            get { return bitArray.Count; }
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
