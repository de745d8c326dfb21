/*
 * Grows a column selection by marking every unselected column that lies within a threshold of some
 * selected column. The measure is cosine similarity, Euclidean distance or a proportional
 * distance, chosen at construction, and the constructor binds the matching method to
 * AssociatedThread. Callers set Data, Selected and Threshold before the method runs. Each method
 * compares every selected column x with each column not yet marked, then counts progress and
 * raises progressHandler, checking for abort between steps. On completion ResultSelection holds
 * the grown selection and the state becomes Stopped; an exception leads to Failed unless already
 * aborted.
 */
using System;
using System.Threading;
using System.Collections;


using com.elvanex.stats;
using com.elvanex.model;
using com.elvanex.dialogs;

namespace com.elvanex.process{
	public class ChiDistance : ProcessState, Progressable{
		// Khi-2 distance functions

		public enum MODE {COS, EUC, CHI};
	
		// class member variables
		protected MODE mode;
		/// <summary>
		/// Indexed row first: data[i][x] is row i, column x, and data[0].Length gives the column
		/// count.
		/// </summary>
		protected Matrix data;
		
		protected bool asThread;
		protected bool done = false;
		
		public Selection ResultSelection;
		
		/// <summary>
		/// Counts selected columns finished so far, so it runs from 0 up to numberSelected.
		/// </summary>
		protected int progress = 0;
		protected Matrix distanceMatrix;

		protected double threshold;
		protected Selection selected;
		protected int numberSelected;

		public ThresholdDialog.SimiliaryMeasure Mode;

		//Constructor
		public ChiDistance(MODE m) {
			mode = m;
			Id = "DISTANCE";
			if (mode == MODE.CHI) {
				DisplayName = "Proportional distance";
				AssociatedThread = new Thread (new ThreadStart(this.chiDistanceForColumns));
			} else if (mode == MODE.EUC) {
				DisplayName = "Eucledian distance";
				AssociatedThread = new Thread (new ThreadStart(this.eucDistanceForColumns));
			} else if (mode == MODE.COS) {
				DisplayName = "Cosine distance";
				AssociatedThread = new Thread (new ThreadStart(this.cosVector));
			}
			AssociatedThread.Name = "DistanceThread";		
		}

		// events
		public event CalculationProgressEventHandler progressHandler;

		// properties
		public Matrix Data {
			get { return data; }
			set { data = value; }
		}
		
		public double getMaxProgression() {
			return numberSelected;
		}

		public double getMinProgression() {
			return 0;
		}

		/// <summary>
		/// Setting the selection also recounts its true entries for getMaxProgression; null leaves
		/// the count at zero.
		/// </summary>
		public Selection Selected {
			get { return selected; }
			set {
				selected = value;
				numberSelected = 0;
				if (selected == null) return;
				for (int i = 0; i < selected.Length; i++) if (selected[i]) numberSelected++;
			}
		}

		public double Threshold {
			get { return threshold; }
			set { threshold = value; }
		}

		protected virtual void OnProgress(EventArgs e){
			if (progressHandler != null) {
				progressHandler(this, e);
			}
		}

		public double getProgress (){ return progress;}


		/// <summary>
		/// When run as a thread, the matrix is only returned once done is true; otherwise null.
		/// </summary>
		public Matrix DistanceMatrix {
			get {
				if (!RunAsThread) return distanceMatrix;
				else
					if (done) return distanceMatrix;
					else return null;
			}

		}

		public bool Done {
			get { return done; }
		}


		public bool RunAsThread {
			get { return asThread; }
			set { asThread = value; }
		}


		// calculate distances between selected arrays
		// Cos(X,Y)=(SUM_i(X_i*Y_i))/Sqrt(Sum_j(X_j^2)*Sum_j(Y_j^2))
		public void cosVector() {
			try {
			if (numberSelected == 0) return;
				ArrayList list = new ArrayList();
				// Marks are written to a clone, so newly marked columns are skipped as targets but
				// never act as sources, since the outer loop reads the original selected.
				Selection similarColumns = (Selection)Selected.Clone();

				if (currentState == States.Aborted) return;
				progress = 0;
				for (int x = 0; x < data[0].Length; x++) {
					if (currentState == States.Aborted) return;
					if (selected[x]) {
						for (int y = 0; y < data[0].Length; y++) {
							if (!similarColumns[y]) {
								// calculate distance
								double dist = 0;
								double length1 = 0, length2 = 0;
								double dotProduct = 0;

								for (int i = 0; i < data.Length; i++) {
									length1 += Math.Pow(data[i][x],2);
									length2 += Math.Pow(data[i][y],2);
									dotProduct += data[i][x]*data[i][y];
								}
								length1 = Math.Sqrt(length1);
								length2 = Math.Sqrt(length2);
								// For columns (1,0) and (1,1): dot 1, lengths 1 and √2, giving
								// about 0.707.
								dist = dotProduct/(length1*length2);

								// Here the threshold is a minimum similarity, unlike the two
								// distance modes, where it is a maximum.
								if (dist >= threshold) similarColumns[y] = true;
							} // if
						}// for y
						progress++;
						if (currentState == States.Aborted) return;
						// Yields the rest of the time slice so other threads can run between
						// columns.
						if (asThread) Thread.Sleep(0);
						if (currentState == States.Aborted) return;
						OnProgress (EventArgs.Empty);
					}// if selected
				}// for x
				if (currentState == States.Aborted) return;

			ResultSelection = similarColumns;
			ChangeState(States.Stopped);
			} catch (Exception) {
				if (currentState == States.Aborted) return;
				ChangeState(States.Failed);
				return;
			}
		}

		// calculate distances between selected arrays
		public void eucDistanceForColumns() {
			try {
			// With no columns selected, this mode reports Failed, while the other two modes return
			// without changing state.
			if (numberSelected == 0) {
				ChangeState(States.Failed);
				return;
			}
			if (currentState == States.Aborted) return;
				ArrayList list = new ArrayList();
				Selection similarColumns = (Selection)Selected.Clone();
				double[] ml = new double[data[0].Length];
				double[] sl = new double[data.Length];

				progress = 0;
				for (int x = 0; x < data[0].Length; x++) {
					if (currentState == States.Aborted) return;
					if (selected[x]) {
						for (int y = 0; y < data[0].Length; y++) {
							if (!similarColumns[y]) {
								// calculate distance
								double dist = 0;

								for (int i = 0; i < data.Length; i++) {
									double val1 = data[i][x];
									double val2 = data[i][y];
									dist += (val1-val2)*(val1-val2);
								}
								// For columns (0,0) and (3,4) this gives 5, so a threshold of 5 or
								// more marks the column.
								dist = Math.Sqrt(dist);

								if (dist <= threshold) similarColumns[y] = true;
							} // if
						}// for y
						progress++;
						if (currentState == States.Aborted) return;
						if (asThread) Thread.Sleep(0);
				if (currentState == States.Aborted) return;
						OnProgress (EventArgs.Empty);
					}// if selected
				}// for x
				if (currentState == States.Aborted) return;

			ResultSelection = similarColumns;
			ChangeState(States.Stopped);
			} catch (Exception) {
				if (currentState == States.Aborted) return;
				ChangeState(States.Failed);
				return;
			}
		}

		// calculate distances between selected arrays
		public void chiDistanceForColumns() {
			try {
			if (numberSelected == 0) return;
				ArrayList list = new ArrayList();
				Selection similarColumns = (Selection)Selected.Clone();
				double[] ml = new double[data[0].Length];
				double[] sl = new double[data.Length];
				double N = 0;

				// Builds row totals sl, column totals ml and the grand total N, which the distance
				// below needs.
				for (int i = 0; i < data.Length; i++) {
					for (int j = 0; j < data[i].Length; j++) {
						sl[i] += data[i][j];
						ml[j] += data[i][j];
						N += data[i][j];
					}
				}

				if (currentState == States.Aborted) return;
				progress = 0;
				for (int x = 0; x < data[0].Length; x++) {
					if (currentState == States.Aborted) return;
					if (selected[x]) {
						for (int y = 0; y < data[0].Length; y++) {
							if (!similarColumns[y]) {
								// calculate distance
								double dist = 0;

								for (int i = 0; i < data.Length; i++) {
									double val1 = data[i][x] / ml[x];
									double val2 = data[i][y] / ml[y];
									// Compares column profiles weighted by row mass. For rows
									// [1,2],[3,2]: ml is 4,4, sl is 3,5 and N is 8. The profiles
									// are .25,.75 and .5,.5, so the sum is .0625/.375 +
									// .0625/.625, about .267, and the distance is about .516.
									dist += (val1-val2) * (val1-val2) / (sl[i] /  N);
								}
								dist = Math.Sqrt(dist);

								if (dist <= threshold) similarColumns[y] = true;
							} // if
						}// for y
						progress++;
						if (currentState == States.Aborted) return;
						if (asThread) Thread.Sleep(0);
				if (currentState == States.Aborted) return;
						OnProgress (EventArgs.Empty);
					}// if selected
				}// for x
				if (currentState == States.Aborted) return;

			ResultSelection = similarColumns;
			ChangeState(States.Stopped);
			} catch (Exception) {
				if (currentState == States.Aborted) return;
				ChangeState(States.Failed);
				return;
			}
		}
	}
}
