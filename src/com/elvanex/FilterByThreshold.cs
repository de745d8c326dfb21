/*
 * Reports a threshold value through Item according to the chosen Mode: the stored value, the
 * spread Max minus Min, or the ratio Max over Min. Writes to Item go straight to the base class.
 */
using System;
using System.Windows.Forms;
using com.elvanex.dialogs;
using com.elvanex.process;
using com.elvanex.stats;
using com.elvanex.widget;

namespace com.elvanex
{
	public class FilterByThreshold : FilterByValue
	{
        private Matrix data;
        public double Max;
        public double Min;
        public enum Mode {Value, MaxMinusMin, MaxDividedMin};
        protected Mode mode = Mode.Value;

		public FilterByThreshold(Matrix d)
		{
            data = d;
        }

        public Mode Comparison
        {
            set {mode = value;}
            get {return mode;}
        }

        public override double Item
        {
            get
            {
                switch (mode)
                {
                   case Mode.Value:
                       return this.dvalue;
                   case Mode.MaxMinusMin:
                       return this.Max - this.Min;
                   case Mode.MaxDividedMin:
                       // Max and Min are doubles, so a Min of 0 gives infinity, or NaN when Max is
                       // also 0, rather than throwing.
                       return this.Max / this.Min;
                }

                // Should never reach here...
                return this.dvalue;
            }
            set
            {
                base.Item = value;
            }
        }
    }
}
