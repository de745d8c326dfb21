/*
 * Builds a filter panel over a Matrix. Each row gets a header label, a vertical TrackBar that sets
 * a threshold, a label showing that threshold and a ComboBox that picks greater-than or less-than.
 * Setting Data rebuilds the per-row scales, starting thresholds and child controls; Libraries must
 * be set first if its names are to become the headers. A bar move or operator change reaches
 * changeValue or changeOperator through a LabelAdaptor, and both call recalculate. recalculate
 * rewrites that row's slice of resultCache, counts the columns that meet every row's condition
 * into noOfResults, and raises resultsChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using com.elvanex.stats;
using com.elvanex.model;

namespace com.elvanex.widget
{
	public class DefineProfile : System.Windows.Forms.UserControl
	{
        protected com.elvanex.stats.Matrix data = null;
        /// <summary>
        /// Source of the starting thresholds when set; see the Selected setter.
        /// </summary>
        protected Selection selection;

        /// <summary>
        /// tb, labels, cbs and scaleLabel are parallel arrays with one entry per matrix row, built
        /// together by setValues.
        /// </summary>
        protected TrackBar[] tb;
        protected Label[] labels;
        protected ComboBox[] cbs;
        protected Library[] libraries;
        /// <summary>
        /// Value units per trackbar step for each row, because a TrackBar only holds integers; a
        /// row's threshold is its bar's Value times this.
        /// </summary>
        protected double[] scales;
        protected Label[] scaleLabel;

        protected string[] headers = null;
        /// <summary>
        /// Starting threshold per row: the row mean, or the row's average over the selected
        /// columns.
        /// </summary>
        protected double[] defaultValues = null;
        /// <summary>
        /// resultCache[row][column] is true when that column meets the row's condition; it stays
        /// null until the first recalculate and is cleared whenever Data is set.
        /// </summary>
        public Selection[] resultCache = null;
        /// <summary>
        /// Count of columns meeting every row's condition after the latest recalculate.
        /// </summary>
        public int noOfResults = 0;

		private System.ComponentModel.Container components = null;
        
        protected int xOffset = 20;
        protected int yOffset = 20;
        protected int operatorLabelHeight = 30;
        protected int controlWidth = 150;

        /// <summary>
        /// Ensures the parent's Resize event is hooked only once, however often OnResize runs.
        /// </summary>
        protected bool addedParentResize = false;

		public DefineProfile()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Index 0 is Greater Than and index 1 is Less Than, matching op==0 and the else branch in
        /// recalculate.
        /// </summary>
        protected string[] possibleHeaders = new string[]{"Greater Than", "Less Than"};
        protected int labelHeight = 30;

        /// <summary>
        /// Set this before Data for library names to become the headers, since Data otherwise takes
        /// the headers from RowNames.
        /// </summary>
        public Library[] Libraries
        {
            get 
            {
                return libraries;
            }
            set
            {
                libraries = value;
                if (libraries == null) return;
                headers = new string[libraries.Length];
                for (int i=0; i<libraries.Length; i++) headers[i] = libraries[i].ToString();
            }
        }

        public void changeValue(int LabelNumber)
        {
            // At the end stops the label shows the row's true minimum or maximum. Otherwise it
            // shows Value times scale: a step of 0.5 and a Value of 40 give 20.
            if (tb[LabelNumber].Value == tb[LabelNumber].Minimum) scaleLabel[LabelNumber].Text = Data.Statistics.getRowMins()[LabelNumber].ToString();
            else if (tb[LabelNumber].Value == tb[LabelNumber].Maximum) scaleLabel[LabelNumber].Text = Data.Statistics.getRowMaxs()[LabelNumber].ToString();
            else scaleLabel[LabelNumber].Text = (tb[LabelNumber].Value *scales[LabelNumber]).ToString();
            
            // The threshold passed on is always Value times scale. The bar's ends lie one step
            // outside the row's range, so an end stop lets every column pass, for example a
            // threshold of -0.5 against a minimum of 0 under Greater Than.
            recalculate(LabelNumber,(double)(tb[LabelNumber].Value *scales[LabelNumber]), cbs[LabelNumber].SelectedIndex);
        }

        public void changeOperator(int LabelNumber)
        {
            recalculate(LabelNumber,(double)(tb[LabelNumber].Value *scales[LabelNumber]), cbs[LabelNumber].SelectedIndex);
        }

        /// <summary>
        /// Fills every row with a greater-than test against defaultValues, matching the ComboBox
        /// default index 0 that setValues gives each row.
        /// </summary>
        protected void initCache()
        {
            resultCache = new Selection[Data.NumberOfRows];
            for (int i=0; i<resultCache.Length; i++)
            {
                resultCache[i] = new Selection(Data.NumberOfColumns);
                for (int j=0; j<Data.NumberOfColumns; j++)
                {
                    if(Data[i][j] > defaultValues[i]) resultCache[i][j] = true;
                    else resultCache[i][j] = false;
                }
            }
        }


        protected void recalculate(int rowNo,double val, int op)
        {   if (resultCache==null) initCache();
            this.noOfResults = 0;
            // Only row rowNo is re-tested; the other rows keep their cached results, so the count
            // reflects every row's current condition.
            for (int i=0; i<Data.NumberOfColumns; i++)
            {
                if (op==0)
                {
                    if (Data[rowNo][i]>val) resultCache[rowNo][i]=true;
                    else resultCache[rowNo][i]=false;
                }
                else
                {
                    if (Data[rowNo][i]<val) resultCache[rowNo][i]=true;
                    else resultCache[rowNo][i]=false;
                }
                // A column counts only when all rows pass it, which is a logical AND down the
                // column.
                bool result = true;
                for (int j=0; j<Data.NumberOfRows; j++)
                {
                    if (!resultCache[j][i])
                    {
                        result=false;
                        j=Data.NumberOfRows;
                        break;
                    }
                }
                if (result) noOfResults++;
            }
      	    // Fires after every recalculation, whether or not the count changed.
      	    if (resultsChanged != null) resultsChanged(this,EventArgs.Empty);
        }

        public event EventHandler resultsChanged;

 		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        public com.elvanex.stats.Matrix Data
		{
            get{return data;}
            set{
                data = value;
                if (data == null) return;
                // Clears the old cache and trackbars before the new matrix is used, since both are
                // sized by the old row count.
                resultCache = null;
                tb = null;
                // tb is already null, so the Selected setter only computes defaultValues here;
                // setValues then uses them as the bars' starting positions.
                if (selection == null) defaultValues = Data.Statistics.getRowMeans();
                else Selected = selection;
                // Library names are kept as headers only when Libraries was set beforehand;
                // otherwise the matrix row names are used.
                if (headers == null || libraries == null) headers=Data.RowNames;
                setScales();
                setValues();
            }
		}

        /// <summary>
        /// Splits each row's range into 100 steps: a minimum of 0 and a maximum of 50 give 0.5 per
        /// step.
        /// </summary>
        protected void setScales()
        {
            scales = new double[Data.NumberOfRows];
            for (int i=0; i<scales.Length; i++)
            {
                scales[i]=(Data.Statistics.getRowMaxs()[i]-Data.Statistics.getRowMins()[i])/100d;
                // A row whose values are all equal would get a zero step and divide by zero in
                // setValues, so it gets a step of 1.
                if (scales[i] == 0) scales[i] = 1;
            }
        }

        /// <summary>
        /// Setting a selection recomputes the starting thresholds and moves any existing bars to
        /// them. It does nothing while Data is still null.
        /// </summary>
        public Selection Selected
        {
            get{return selection;}
            set
            {
                selection = value;
                if (selection == null) return;
                if (this.data == null) return;
                defaultValues = new double[data.Length];
                for (int i=0; i<defaultValues.Length;i++) defaultValues[i] = 0.0;
                int numberOfSelectedValues = 0;
                for (int i=0; i<selection.Length; i++)
                {
                    // Sums each row's values over the selected columns only; the averages come
                    // from dividing by the count below.
                    if (selection[i])
                    {
                        numberOfSelectedValues++;
                        for (int j=0; j<this.Data.NumberOfRows;j++) defaultValues[j]+=this.Data[j][i];
                    }
                        
                }
                // With nothing selected, this falls back to the row means, as the Data setter
                // does.
                if (numberOfSelectedValues==0) defaultValues = Data.Statistics.getRowMeans();
                else {
                    for (int i=0; i<defaultValues.Length; i++)
                    {
                        defaultValues[i]/= numberOfSelectedValues;
                        // Converts the averaged value to trackbar steps, truncating toward zero.
                        if (tb!=null && tb[i]!=null) tb[i].Value = (int)(defaultValues[i]/scales[i]);
                    }
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            // Parent may be null when the control is first sized, so the hook is retried on each
            // resize until a parent exists.
            if (this.Parent != null && !addedParentResize)
            {
                this.Parent.Resize+=new EventHandler(ParentOnResize);
                this.addedParentResize = true;
            }
            
            if (this.data == null) return;
            layoutControls();
        }

        /// <summary>
        /// Works out the size the columns need: three rows give a width of 150*3+40=490 and a
        /// height of 40+200+30+30 plus the tallest wrapped header. The control keeps that size
        /// along any side where the parent is smaller and fills the parent elsewhere.
        /// </summary>
        public void ParentOnResize(object sender, EventArgs e)
        {
            if (this.Data==null) return;
            Graphics g = CreateGraphics();
            // headers[0] seeds the maximum, so at least one header must exist.
            float h1 = g.MeasureString(this.headers[0], this.Font, controlWidth/2).Height;
            for (int i=0; i<labels.Length; i++) 
            {
                float h2 = g.MeasureString(this.headers[i], this.Font, controlWidth/2).Height;
                if (h2>h1) h1 = h2;
            }
            
            int newHeight = (int) (yOffset*2 + 200 + h1 + labelHeight + operatorLabelHeight);
            int newWidth = controlWidth * this.Data.NumberOfRows + this.xOffset*2;
            // The anchors change with the case: a side that is held at its needed size is not
            // anchored, so it does not stretch with the parent.
            if (this.Parent.Height<newHeight && this.Parent.Width<newWidth)
            {
                this.Size = new Size(newWidth, newHeight);
                this.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            }
            else if (this.Parent.Height < newHeight)
            {
                this.Size = new Size(this.Width, newHeight);
                this.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            }
            else if (this.Parent.Width < newWidth)
            {
                this.Size = new Size(newWidth, this.Height);
                this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            }
            else
            {
                this.Size = new Size(this.Parent.Width, this.Parent.Height);
                this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            }
            this.Invalidate();
        }

        /// <summary>
        /// Places each row in a 150-pixel column offset by xOffset. The trackbar fills the height
        /// left after the tallest header, the scale label and the ComboBox.
        /// </summary>
        protected void layoutControls()
        {   
            int passControlWidth = controlWidth;
            Graphics g = CreateGraphics();
            float height = g.MeasureString(this.headers[0], Font, passControlWidth/2).Height;
            for (int i=0; i<labels.Length; i++) 
            {
                float h = g.MeasureString(this.headers[i], Font, passControlWidth/2).Height;
                if (h > height) height = h;
            }
                
            for (int i=0; i<tb.Length; i++)
            {
                labels[i].Location=new Point(passControlWidth*i+xOffset, yOffset);
                tb[i].Location=new Point(xOffset+passControlWidth*i, yOffset+(int)height+10);
                // The bar height leaves room for the header, a 10-pixel gap, the scale label and
                // the operator ComboBox.
                tb[i].Size=new Size(passControlWidth, this.Height - (yOffset*2+(int)height+10+labelHeight+operatorLabelHeight));
                scaleLabel[i].Location = new Point(passControlWidth*i+xOffset,this.Height-(yOffset+labelHeight+operatorLabelHeight));
                cbs[i].Location = new Point(xOffset+passControlWidth*i,this.Height-(yOffset+operatorLabelHeight));
            }
        }

        /// <summary>
        /// Removes all child controls first, so calling this again replaces every column instead of
        /// stacking new ones.
        /// </summary>
        protected void setValues()
        {
            Controls.Clear();
            if (this.Data == null) return;
            tb = new TrackBar[Data.NumberOfRows];
            this.labels = new Label[Data.NumberOfRows];
            this.scaleLabel = new Label[Data.NumberOfRows];
            this.cbs = new ComboBox[Data.NumberOfRows];
            int passControlWidth = controlWidth;
            Graphics g = CreateGraphics();
            // Headers wrap at half the column width, and the tallest one sets where the bars
            // start.
            float height = g.MeasureString(this.headers[0], Font, passControlWidth/2).Height;
            for (int i=0; i<labels.Length; i++) 
            {
                float h = g.MeasureString(this.headers[i], Font, passControlWidth/2).Height;
                if (h > height) height = h;
            }
                
            for (int i=0; i<tb.Length; i++)
            {
                this.labels[i]=new Label();
                SizeF labelSize = g.MeasureString(this.headers[i],this.Font,passControlWidth/2);
                labels[i].Text = headers[i];
                labels[i].Size=new Size((int)labelSize.Width + 10, (int)labelSize.Height + 2);
                labels[i].Location=new Point(passControlWidth*i+xOffset, yOffset - (int)labelSize.Height);
                TrackBar tbar = new TrackBar();
                tbar.Orientation = Orientation.Vertical;
                tbar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                tbar.Size=new Size(passControlWidth,this.Height - (yOffset*2+(int)height+10+labelHeight));
                tbar.Location = new Point(xOffset+passControlWidth*i,yOffset+(int)height+10);
                // The bounds reach one step beyond the row's range. With a step of 0.5 and a range
                // of 0 to 50, the bounds become -1 and 101.
                tbar.Maximum = (int)(Data.Statistics.getRowMaxs()[i]/scales[i])+1;
                tbar.Minimum = (int)(Data.Statistics.getRowMins()[i]/scales[i])-1;
                tbar.Value=(int)(defaultValues[i]/scales[i]);
                this.scaleLabel[i]=new Label();
                scaleLabel[i].Font = new Font(this.Font.FontFamily.Name, 7);
                scaleLabel[i].Text = (tbar.Value*scales[i]).ToString();
                scaleLabel[i].Location =  new Point(xOffset+passControlWidth*i,this.Height-(yOffset+labelHeight+this.operatorLabelHeight));

                // Each handler gets its own LabelAdaptor holding the row index, so one shared
                // method knows which column raised the event.
                tbar.ValueChanged+=new EventHandler(new LabelAdaptor(i,this).setLabel);
                this.tb[i]=tbar;
                this.cbs[i]=new ComboBox();
                cbs[i].Items.AddRange(this.possibleHeaders);
                cbs[i].SelectedIndex=0;
                cbs[i].Location = new Point(xOffset+passControlWidth*i,this.Height-(yOffset+operatorLabelHeight));
                cbs[i].DropDownStyle = ComboBoxStyle.DropDownList;
                cbs[i].SelectedIndexChanged+=new EventHandler(new LabelAdaptor(i,this).setLabel);
                Controls.Add(labels[i]); Controls.Add(tbar); Controls.Add(this.scaleLabel[i]); Controls.Add(cbs[i]);
            }
        }

		private void InitializeComponent()
		{
			this.Name = "DefineProfile";
			this.Size = new System.Drawing.Size(456, 248);

		}

        /// <summary>
        /// Binds a row index to the control so that trackbar and ComboBox events can be routed to
        /// the right row.
        /// </summary>
        private class LabelAdaptor
        {
            public int LabelNumber;
            public DefineProfile defineProfile;

            public LabelAdaptor(int no, DefineProfile dp)
            {
                LabelNumber=no;
                defineProfile=dp;
            }

            public void setLabel(object sender, EventArgs args)
            {
                // A ComboBox change only switches the operator; any other sender is treated as a
                // trackbar move and updates the scale label as well.
                if (sender is ComboBox) defineProfile.changeOperator(LabelNumber);
                else defineProfile.changeValue(LabelNumber);
            }
        }
	}
}
