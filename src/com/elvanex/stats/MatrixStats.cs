/*
 * Computes summary statistics of a Matrix once, in the constructor, and keeps them for the
 * getters. These are the minimum, maximum, mean and sample standard deviation per column, per row
 * and over all cells, plus mean absolute deviations and separate averages of the deviations above
 * and below each row mean. calculateMeans must run before calculateStdDevs, because the deviations
 * are taken from the stored means. Cells are read as m[row][column]. The two subset methods
 * instead work from the current matrix contents each time they are called.
 */
using com.elvanex.model;
using System;
namespace com.elvanex.stats {
	/// <summary>
	/// Summary description for MatrixStats.
	/// </summary>
	/// 
	[Serializable]
	public class MatrixStats
	{
		protected double[] colmeans;
		protected double[] colstddevs;
		protected double[] colmaxs;
		protected double[] colmins;
		protected double[] colmeanerrors;

		protected double[] rowmeans;
		protected double[] rowstddevs;
		/// <summary>
		/// Each holds the average distance of the row's values below, or above, its row mean;
		/// values equal to the mean count as below.
		/// </summary>
		protected double[] rowlowerstddevs;
		protected double[] rowupperstddevs;
		protected double[] rowMeanError;
		protected double[] rowlowerMeanError;
		protected double[] rowupperMeanError;
		protected double[] rowmaxs;
		protected double[] rowmins;

		protected double totalmax;
		protected double totalmin;
		protected double totalmean;
		protected double totalstddev;

		protected Matrix m;

		public MatrixStats(Matrix _m)
		{
			m = _m;
			calculateMeans();
			calculateStdDevs();
		}

		/// <summary>
		/// Averages the cells whose row and column are both selected; returns 0 when nothing is
		/// selected.
		/// </summary>
		public double getSubSetAverage(Selection rows,Selection cols){
			double avg = 0;
			int count = 0;
			for(int i=0;i<cols.Length;i++){
				if(cols[i]){
					for(int j=0;j<rows.Length;j++){
						if(rows[j]){
							avg+=this.m[j][i];
							count++;
						}
					}
				}
			}
			if(avg==0 || count==0)return 0;
			return avg/count;
		}
		/// <summary>
		/// Sample standard deviation around the supplied average, dividing by count minus one;
		/// fewer than two selected cells, or no spread, give 0.
		/// </summary>
		public double getSubSetStdDev(Selection rows, Selection cols, double average){
			double var = 0;
			int count = 0;
			for(int i=0;i<cols.Length;i++){
				if(cols[i]){
					for(int j=0;j<rows.Length;j++){
						if(rows[j]){
							var+=((this.m[j][i]-average)*(this.m[j][i]-average));
							count++;
						}
					}
				}
			}
			if(var==0 || count<2)return 0;
			return Math.Sqrt(var/(count-1));
		}


		/// <summary>
		/// Minimum and maximum trackers start from the first row and first column, so the matrix
		/// needs at least one cell. Row trackers are seeded during the first column pass, before
		/// any row value is compared.
		/// </summary>
		protected void calculateMeans(){
			colmeans = new double[this.m.NumberOfColumns];
			totalmax = this.m[0][0];
			totalmin = this.m[0][0];
			colmaxs = new double[this.m.NumberOfColumns];
			colmins = new double[this.m.NumberOfColumns];
			rowmeans = new double[this.m.NumberOfRows];
			rowmaxs = new double[this.m.NumberOfRows];
			rowmins = new double[this.m.NumberOfRows];

			totalmean = 0;

			for(int i=0;i<this.m.NumberOfColumns;i++){
				colmaxs[i]=m[0][i];
				colmins[i]=m[0][i];
				for(int j=0;j<this.m.NumberOfRows;j++){
					if(i==0){
						rowmaxs[j]=m[j][0];
						rowmins[j]=m[j][0];
					}
					colmeans[i]+=m[j][i];
					rowmeans[j]+=m[j][i];
					totalmean+=m[j][i];
					if(totalmax<m[j][i]){
						totalmax=m[j][i];
					}
					if(totalmin>m[j][i]){
						totalmin=m[j][i];
					}
					if(colmaxs[i]<m[j][i]){
						colmaxs[i]=m[j][i];
					}
					if(colmins[i]>m[j][i]){
						colmins[i]=m[j][i];
					}

					if(rowmaxs[j]<m[j][i]){
						rowmaxs[j]=m[j][i];
					}
					if(rowmins[j]>m[j][i]){
						rowmins[j]=m[j][i];
					}
				}
				colmeans[i]=colmeans[i]/this.m.NumberOfRows;
			}
			// The overall mean divides the grand total by the cell count; for example, a 2x3
			// matrix summing to 12 gives 2.
			totalmean/=(this.m.NumberOfRows*this.m.NumberOfColumns);

			for(int i=0;i<this.m.NumberOfRows;i++)rowmeans[i]=rowmeans[i]/this.m.NumberOfColumns;

		}

		/// <summary>
		/// Standard deviations divide by n-1, so a finite column value needs at least two rows and
		/// a finite row value at least two columns.
		/// </summary>
		protected void calculateStdDevs(){

			colstddevs = new double[this.m.NumberOfColumns];
			colmeanerrors = new double[this.m.NumberOfColumns];
			rowstddevs = new double[this.m.NumberOfRows];
			rowMeanError = new double[this.m.NumberOfRows];
			rowlowerstddevs = new double[this.m.NumberOfRows];
			rowupperstddevs = new double[this.m.NumberOfRows];
			rowlowerMeanError = new double[this.m.NumberOfRows];
			rowupperMeanError = new double[this.m.NumberOfRows];

			int[] numUpper  = new int[this.m.NumberOfRows];
			int[] numLower  = new int[this.m.NumberOfRows];


			for(int i=0;i<this.m.NumberOfColumns;i++){
				for(int j=0;j<this.m.NumberOfRows;j++){
					colstddevs[i]+=(m[j][i]-colmeans[i])*(m[j][i]-colmeans[i]);
					colmeanerrors[i]+=Math.Abs(m[j][i]-colmeans[i]);

					rowstddevs[j]+=(m[j][i]-rowmeans[j])*(m[j][i]-rowmeans[j]);
					rowMeanError[j] += Math.Abs(m[j][i]-rowmeans[j]);
					if(m[j][i]>rowmeans[j]){
						rowupperstddevs[j]+=(m[j][i]-rowmeans[j]);
						rowupperMeanError[j]+=Math.Abs(m[j][i]-rowmeans[j]);
						numUpper[j]++;
					}else{
						rowlowerstddevs[j]+=(rowmeans[j]-m[j][i]);
						// For a value below the mean, its absolute difference equals the amount
						// added to rowlowerstddevs, so the two lower arrays end up equal, and the
						// two upper arrays likewise.
						rowlowerMeanError[j]+=Math.Abs(m[j][i]-rowmeans[j]);
						numLower[j]++;
					}
					totalstddev+=(m[j][i]-totalmean)*(m[j][i]-totalmean);
				}
				colstddevs[i]=Math.Sqrt(colstddevs[i]/(this.m.NumberOfRows-1));
				colmeanerrors[i]/=this.m.NumberOfRows;
			}
			totalstddev=Math.Sqrt(totalstddev/(this.m.NumberOfRows*this.m.NumberOfColumns-1));

			for(int i=0;i<this.m.NumberOfRows;i++){
				rowstddevs[i]=Math.Sqrt(rowstddevs[i]/(this.m.NumberOfColumns-1));
				rowMeanError[i] /= this.m.NumberOfColumns;
				// A row with no values on one side keeps 0 there instead of being divided by zero.
				if(numLower[i]!=0){
					rowlowerstddevs[i]/=numLower[i];
					rowlowerMeanError[i]/=numLower[i];
				}
				if(numUpper[i]!=0){
					rowupperstddevs[i]/=numUpper[i];
					rowupperMeanError[i]/=numUpper[i];
				}
			}

		}
		/// <summary>
		/// The getters return the stored arrays themselves, so a caller that writes into one
		/// changes what later callers see.
		/// </summary>
		public double[] getColMeanErrors(){return colmeanerrors;}
		public double[] getRowMeanErrors(){return rowMeanError;}
		public double[] getRowLowerMeanErrors(){return rowlowerMeanError;}
		public double[] getRowUpperLowMeanErrors(){return rowupperMeanError;}
		public double[] getRowLowerStdDevs(){return rowlowerstddevs;}
		public double[] getRowUpperStdDevs(){return rowupperstddevs;}

		public double[] getColStdDevs(){return colstddevs;}
		public double[] getColMeans(){return colmeans;}
		public double[] getColMaxs(){return colmaxs;}
		public double[] getColMins(){return colmins;}

		public double[] getRowStdDevs(){return rowstddevs;}
		public double[] getRowMeans(){return rowmeans;}
		public double[] getRowMaxs(){return rowmaxs;}
		public double[] getRowMins(){return rowmins;}

		public double getMax(){return totalmax;}
		public double getMin(){return totalmin;}
		public double getMean(){return totalmean;}
		public double getStdDev(){return totalstddev;}

    
	}
}
