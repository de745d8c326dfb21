/*
 * A Windows Forms control that shows one viewer per chromosome in a two-row grid, with a
 * horizontal, scrollable, magnified view of one chromosome below it. Setting Chromosomes builds
 * every viewer and the magnified view. GeneTags then hands each tag to the viewer whose chromosome
 * name matches, and also to the magnified view if that view shows the same chromosome. A selection
 * event from a viewer switches the magnified view to that viewer's chromosome and scrolls to the
 * selected point. Chromosomes must be set before GeneTags or Status, because both use viewers and
 * macroView.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using com.elvanex.stats;
using com.elvanex.model;
using com.elvanex.widget;
using com.elvanex.chromosome.model;

namespace com.elvanex.chromosome.widget {
	/// <summary>
	/// Summary description for ChromosomeGroup.
	/// </summary>
	public class ChromosomeGroup : System.Windows.Forms.UserControl {
		public string species;
		protected Chromosome[] chromosomes;
		protected GeneTag[] geneTags;
		///////////////////////////////////////////
		protected ScrollPanel macroContainer;
		protected ChromosomeViewer macroView;
		protected ChromosomeViewer[] viewers;

		private System.ComponentModel.Container components = null;

		protected bool addedParentResize = false;

		protected int viewerMinHeight = 100;
		protected int viewerMinWidth = 50;
		protected int macroviewHeight = 100;
		protected double macroviewmag = 0.1;

		protected int currentMacroChromosome = 0;

		protected int xOffset = 10, yOffset = 10;
		///////////////////////////////////////////

		protected Selection selected;

		public Selection Selected {
			get {
				return selected;
			}
			set {
				selected = value;

				if (selected == null) return;

				// Maps each selected header to its index. Data must already be set when a non-null
				// selection is assigned, and a repeated selected header makes Hashtable.Add throw.
				selectionMap = new Hashtable();

				for (int i = 0; i < selected.Length; i++) {
					if (selected[i]) {
						selectionMap.Add(data.Headers[i], i);
					}
				}
			}
		}

		protected Hashtable selectionMap;

		protected Matrix data;

		public Matrix Data {
			set {
				data = value;
			}
			get {
				return data;
			}
		}


		///////////////////////////////////////////
		public ChromosomeGroup() {
			InitializeComponent();
		}

		public string Status {
			set {
				// Needs viewers to exist, so it is only usable after Chromosomes has been set.
				for (int i = 0; i < viewers.Length; i++) {
					viewers[i].status = value;
				}
			}
		}

		public GeneTag[] GeneTags {
			set {
				geneTags = value;

				for (int i = 0; i < viewers.Length; i++) {
					viewers[i].tags = new ArrayList();
				}
				macroView.tags = new ArrayList();

				if (geneTags != null) {
					for (int k = 0; k < geneTags.Length; k++) {

						for (int j = 0; j < chromosomes.Length; j++) {
							if (chromosomes[j].name.Equals(geneTags[k].chrname)) {
								viewers[j].tags.Add(geneTags[k]);
								viewers[j].Invalidate();
								// This is a reference comparison, so a tag reaches the magnified
								// view only when it shows this same chromosome object.
								if ((object) macroView.Chromosome == (object) chromosomes[j]) {
									macroView.tags.Add(geneTags[k]);
									macroView.Invalidate();
								}
								// Forcing j to the end stops the search at the first chromosome
								// with a matching name. A tag matching no name is dropped.
								j = chromosomes.Length;
							}
						}

					}
				}
			}
			get {
				return geneTags;
			}
		}

		public Chromosome[] Chromosomes {
			set {
				chromosomes = value;
				if (chromosomes != null) {
					setUpDisplay();
				}
			}
			get {
				return chromosomes;
			}
		}


		protected void setUpDisplay() {
			// The column count is n/2 rounded up. For example, 5 chromosomes give 3 columns, with
			// 3 viewers in the top row and 2 in the bottom.
			int wide = chromosomes.Length/2 + chromosomes.Length%2;
			// The two rows share the height left after the offsets and the magnified strip. At the
			// designer height of 256, (256-20-120)/2 gives 58, which is raised to the minimum of
			// 100.
			int height = (this.Height - yOffset*2 - (macroviewHeight+20))/2;
			if (height < viewerMinHeight) height = viewerMinHeight;

			// An empty chromosome array makes wide zero, and this division throws.
			int width = (this.Width - xOffset*2)/wide;
			if (width < viewerMinWidth) width = viewerMinWidth;


			viewers = new ChromosomeViewer[chromosomes.Length];

			int rowindex = 0, colindex = 0;
			// The longest chromosome sets a common scale for all viewers, so their lengths can be
			// compared.
			int max = chromosomes[0].Length;
			for (int i = 0; i < chromosomes.Length; i++) if (max < chromosomes[i].Length) max = chromosomes[i].Length;

			for (int i = 0; i < chromosomes.Length; i++) {
				if (i == wide) {
					rowindex++;
					colindex = 0;
				}
				viewers[i] = new ChromosomeViewer();

				viewers[i].Location = new Point(colindex*width + xOffset, height*rowindex + yOffset);
				viewers[i].Size = new Size(width, height);
				viewers[i].scale = max;

				viewers[i].Chromosome = chromosomes[i];
				viewers[i].selectionHandler += new EventHandler(selectionConsumer);

				this.Controls.Add(viewers[i]);

				colindex++;
			}

			//Set up macroview
			macroContainer = new ScrollPanel();
			macroContainer.AutoScroll = true;

			macroView = new ChromosomeViewer();
			macroView.Chromosome = chromosomes[0];
			macroView.xOffset = 25;
			macroView.VERTICAL = false;
			macroView.ShowScale = true;
			
			// The tick step is 10 raised to (digit count - 3), with a floor of 1000, and each tick
			// spans 100 pixels. A length of 2,500,000 has 7 digits, giving a step of 10000, a
			// magnification of 0.01 and a width of 25020. A length of 50,000 gives 100, which is
			// raised to 1000, so the magnification is 0.1.
			int tex = chromosomes[0].Length.ToString().Length;
			double texd = Math.Pow(10, tex-3);
			if (texd < 1000) texd = 1000;
			macroView.tickInc = (int) texd;

			macroviewmag = 100.0/texd;

			macroView.Size = new Size((int) (chromosomes[0].Length * macroviewmag + 20.0), macroviewHeight);
			macroContainer.Controls.Add(macroView);

			macroContainer.BackColor = System.Drawing.Color.Gray;

			macroContainer.Location = new Point(xOffset, height*2 + yOffset);
			macroContainer.Width = width * wide;
			macroContainer.Size = new Size(width * wide, macroviewHeight + 20);

			this.Controls.Add(macroContainer);
		}

		protected void replotAll() {
			int wide = chromosomes.Length/2 + chromosomes.Length%2;

			this.SuspendLayout();
			int height = (this.Height - yOffset*2 - (macroviewHeight+20))/2;
			if (height < viewerMinHeight) height = viewerMinHeight;

			int width = (this.Width - xOffset*2)/wide;
			if (width < viewerMinWidth) width = viewerMinWidth;

			int rowindex = 0, colindex = 0;
			for (int i = 0; i < chromosomes.Length; i++) {
				if (i == wide) {
					rowindex++;
					colindex = 0;
				}
				viewers[i].Location = new Point(colindex*width + xOffset, height*rowindex + yOffset);
				viewers[i].Width = width;
				viewers[i].Height = height;
				viewers[i].Size = new Size(width, height);
				viewers[i].Invalidate();
				colindex++;
			}

			macroContainer.Location = new Point(xOffset, height*2 + yOffset);
			macroContainer.Width = width * wide;
			macroContainer.Height = macroviewHeight + 20;
			macroContainer.Size = new Size(width * wide, macroviewHeight + 20);

			this.ResumeLayout();
		}

		protected void selectionConsumer(object source, EventArgs args) {
			// Selection events from any other kind of source are ignored.
			if (source is ChromosomeViewer) {
				macroContainer.SuspendLayout();
				ChromosomeViewer viewer = (ChromosomeViewer) source;

				if ((object) macroView.Chromosome != (object) viewer.Chromosome) {
					macroView.Chromosome = viewer.Chromosome;
					// The magnified view shares the viewer's tag list object rather than copying
					// it.
					macroView.tags = viewer.tags;

					int tex = viewer.Chromosome.Length.ToString().Length;
					double texd = Math.Pow(10, tex-3);
					if (texd < 1000) texd = 1000;
					macroView.tickInc = (int) texd;
					macroviewmag = 100.0/texd;

					macroView.Size = new Size((int) (viewer.Chromosome.Length * macroviewmag + 20.0), macroviewHeight);
				}
				
				int delta = viewer.selectedPoint;
				double datalength = macroView.scale;
				// A scale of -1 means the chromosome's own length is used as the span.
				if (datalength == -1) datalength = viewer.Chromosome.Length;
				int width = macroView.Width;
				// Gives pixels per unit of chromosome length, so delta*ratio is the pixel position
				// of the selected point.
				double ratio = (width - macroView.yOffset*2)/(double) datalength;

				macroContainer.Invalidate();
				macroContainer.ResumeLayout();
				macroContainer.ScrollTo(0, (int) (yOffset + delta*ratio));
				// Subtracting half the container width places the selected point near the
				// horizontal centre of the visible area.
				macroContainer.AutoScrollPosition = new Point((int) (yOffset + delta*ratio - macroContainer.Width/2), 0);
				macroContainer.Invalidate();

			}
		}

		protected override void OnResize(EventArgs e) {
			// Parent can be null while the control is being built, so the parent resize handler is
			// attached on the first resize that has a parent, and the flag keeps it from being
			// attached twice.
			if (this.Parent != null && !addedParentResize) {
				this.Parent.Resize += new EventHandler(ParentOnResize);
				addedParentResize = true;
			}
			base.OnResize (e);
			// Before any chromosomes are set there are no viewers to lay out.
			if (chromosomes == null) return;
			this.SuspendLayout();
			replotAll();
			this.ResumeLayout();
			this.Invalidate();
		}

		public void ParentOnResize(object sender, EventArgs e) {
			int needHeight = 300;
			int needWidth = 100;

			if (chromosomes != null) {
				needHeight = viewerMinHeight*2 + yOffset*2 + macroviewHeight+20;
				// This allows one more column than the grid uses. With 5 chromosomes, needWidth is
				// 50*(1+3)+20 = 220 and needHeight is 200+20+120 = 340.
				needWidth = viewerMinWidth*(1 + chromosomes.Length/2 + chromosomes.Length%2) + xOffset*2;
			}

			// In each dimension where the parent is smaller than needed, the control keeps the
			// minimum size there and drops the anchor on the far side. When the parent is large
			// enough in both dimensions, the control fills it and is anchored on all four sides.
			if (this.Parent.Height < needHeight && this.Parent.Width < needWidth) {
				this.Size = new Size(needWidth, needHeight);
				this.Anchor = AnchorStyles.Left | AnchorStyles.Top;

			} else if (this.Parent.Height < needHeight) {
				this.Size = new Size(this.Width, needHeight);
				this.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;

			} else if (this.Parent.Width < needWidth) {
				this.Size = new Size(needWidth, this.Height);
				this.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Top;

			} else {
				this.Size = new Size(this.Parent.Width, this.Parent.Height);
				this.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;

			}
			this.Invalidate();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			// 
			// ChromosomeGroup
			// 
			this.BackColor = System.Drawing.SystemColors.Highlight;
			this.Name = "ChromosomeGroup";
			this.Size = new System.Drawing.Size(504, 256);

		}
		#endregion
	}
}
