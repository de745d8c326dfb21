/*
 * Pairs the columns of two weight tables that share the same rows, scores each pair by summing the
 * row-by-row products, keeps the strongest pairs and assigns rows to them. doAnalysis does all the
 * work and fills sels, so getSelection returns null until it has run.
 */
namespace com.elvanex.process 
{
	using System;
	using com.elvanex.stats;
	using com.elvanex.model;

	/// <summary>
	/// ProbabilityGraphBuilder uses smarter analysis techniques to construct its model. For general
	/// purpose things.
	/// </summary>
	public class ProbabilityGraphBuilder
	{
		AbstractEM[] innerModels = null;
		Selection[] sels = null;				

		public Selection[] getSelection () {
			return sels;
		}

		public ProbabilityGraphBuilder(AbstractEM[] ems)
		{
			innerModels = ems;
		}

		public static void aMain(string[] args) 
		{
			double[][] dt ={new double[]{0.4,0.3,0.3,0},
							new double[]{1,0,0,0},
							new double[]{0.2,0.2,0.2,0.4},
							new double[]{0.1,0,0.9,0},
							new double[]{0.6,0,0.2,0.2}};

			double[][] dt1 ={new double[]{0.3,0.4,0,3},
								new double[]{0.2,0.2,0.2,0.4},
								new double[]{0.1,0,0.9,0},
								new double[]{0,1,0,0},
								new double[]{0.6,0,0.2,0.2}};
															
			LinearEM le = new LinearEM();
			le.Weights = dt;
			LinearEM le1 = new LinearEM();
			le1.Weights = dt1;

			
			AbstractEM[] ems = {le,le1};
			
			ProbabilityMinerProcess p = new ProbabilityMinerProcess (ems);
			p.doAnalysis();
			Selection[] sels = p.getSelection();

			for (int a=0;a<sels.Length;a++) {
				for (int b=0;b<sels[a].Length;b++) {
					if (sels[a][b]) {
						System.Console.Write(b+"|");
					}
				}
				System.Console.Write (Environment.NewLine);
			}
		}	

		public void doAnalysis () {

			// There is one slot per column pair. With 4 columns in the second table, the pair x=1,
			// y=2 lands at 1*4+2 = 6. Only the first two models are read, and both must have at
			// least noex rows.
			double[] wts = new double[innerModels[0].Weights[0].Length*innerModels[1].Weights[0].Length];

			int ind =0;
			double sum = 0;

			int noex = innerModels[0].Weights.Length;			
			
			for (int a =0;a<innerModels[0].Weights[0].Length;a++) {
				for (int b = 0; b < innerModels[1].Weights[0].Length;b++) {
					for (int c = 0; c < noex;c++) {
						wts[ind] += (innerModels[0].Weights[c][a]*innerModels[1].Weights[c][b]);
					} 
					ind++;					
				}
			}
			for (int a=0;a<wts.Length;a++) {
				sum += wts[a];
			}
			

			// Dividing by noex here, and by noex for each entry below, makes ave the mean of the
			// row-averaged scores.
			double ave = sum/(noex*wts.Length);

			int[] sideIndex = new int[wts.Length];
			for (int a=0;a<wts.Length;a++) {
				wts[a] = wts[a]/noex;
				sideIndex[a] = a;
			}
			
			int left = 0;
			
			for (int a=0;a<wts.Length;a++) {
				if (wts[a] > ave) {
					left++;
				}
			}

			// This caps the number of kept pairs. With 5 rows and more than 5 pairs above average,
			// integer division leaves 1.
			if (left > noex)
				left = noex/3;

			// Sorting and reversing both arrays together keeps each score beside its pair index,
			// largest first.
			System.Array.Sort (wts,sideIndex);
			System.Array.Reverse (wts);
			System.Array.Reverse (sideIndex);
			
			sels = new Selection[left];
			for (int a=0;a<sels.Length;a++)
				sels[a] = new Selection (noex);

			for (int b=0;b<noex;b++){	
				int best = -1;
				// Starting at 0 with a strict comparison leaves a row with no positive product
				// unassigned. If left is 0, every row stays unassigned.
				double bestScore = 0;
				for (int a=0;a<left;a++) {
					int x = sideIndex[a]/innerModels[1].Weights[0].Length;
					int y = sideIndex[a]%innerModels[1].Weights[0].Length;
					double sx = innerModels[0].Weights[b][x]*innerModels[1].Weights[b][y];
					if (sx > bestScore) {
						best = a;
						bestScore = sx;
					}
					
				}
				
				if (best != -1)
					sels[best][b] = true;
			}
		}


		

	}
}
