/*
 * Fits mixture components by expectation–maximization, where each component is a vector of
 * per-dimension means. getModelFromComponents seeds each component with the plain mean of the rows
 * its selection marks. getResidual measures how far a row lies from a component in one dimension.
 * recalculateModel re-estimates every mean as an average weighted by the per-row, per-component
 * weights. All three read the inherited data rows, indexed data[row][dimension].
 */
using System;

namespace com.elvanex.stats
{
    /// <summary>
    /// An EM process for fitting linear models. 
    /// </summary>
    public class LinearEM : AbstractEM
    {
        public LinearEM()
            : base()
        {
            DisplayName = "Linear Model EM";
            Id = "LinearModelEMProcess";            
            AssociatedThread.Name = "LinearEMThread";
        }

        /// <summary>
        /// Creates the EM models based on the selections provided.
        /// This model first determines the means for the given data components,
        /// then creates linear models from them.
        /// </summary>
        public override EMModel[] getModelFromComponents(com.elvanex.model.Selection[] com)
        {
            double[][] d = new double[com.Length][];
            int[] num = new int[com.Length];
            //initial weight probability spread evenly over the components.
            double initialWeight =  ((double)1)/(double)com.Length;
            for (int i = 0; i < d.Length; i++)
            {
                d[i] = new double[data[0].Length];
                // A selection is indexed by row: com[i][j] being true puts row j into component i,
                // so that row is added to component i's totals.
                for (int j = 0; j < com[i].Length; j++)
                {
                    if (com[i][j])
                    {
                        num[i]++;
                        for (int k = 0; k < data[i].Length; k++)
                        {
                            d[i][k] += data[j][k];
                        }                        
                    }
                }
            }

            // Turns the totals into means; for example, selected rows (2,4) and (4,8) give (3,6).
            // A selection that marks no rows divides zero by zero and yields NaN means.
            for (int i = 0; i < d.Length; i++)
            {
                for (int j = 0; j < d[i].Length; j++)
                {
                    d[i][j] /= (double)num[i];
                }
            }
            LinearEMModel[] elm = new LinearEMModel[com.Length];
            for (int i = 0; i < com.Length; i++)
                elm[i] = new LinearEMModel(d[i]);
            return elm;
        }

        public override double getResidual(int rowNo, EMModel elm, int dimension, int modelSub)
        {
            double residuals = 0d;
            // Absolute difference, not squared: a value of 5 against a mean of 3 gives 2.
            residuals += Math.Abs(data[rowNo][dimension] - ((LinearEMModel)elm)[modelSub]);
            return residuals;
        }

        public override EMModel[] recalculateModel(double[][] weights)
        {
            // weights is indexed [row][component], so weights[0].Length is the component count.
            double[][] n = new double[weights[0].Length][];
            double[] sums = new double[weights[0].Length];
            for (int i = 0; i < n.Length; i++)
            {
                n[i] = new double[data[0].Length];
                for (int j = 0; j < data.Length; j++)
                {
                    // sums[i] gathers component i's total weight, which becomes the divisor for
                    // its weighted mean.
                    sums[i] += weights[j][i];
                    if (double.IsNaN(weights[j][i]))
                        System.Console.WriteLine("woof");
                    for (int k = 0; k < data[j].Length; k++)
                    {
                        n[i][k] += data[j][k] * weights[j][i];
                    }
                }
            }           

            for (int i = 0; i < sums.Length; i++)
            {
                for (int j = 0; j < n[i].Length; j++)
                {
                    // Weighted mean: weights 0.25 and 0.75 on values 2 and 6 give (0.5 + 4.5) /
                    // 1.0 = 5.
                    n[i][j] /= sums[i];                    
                }
            }
            LinearEMModel[] em = new LinearEMModel[sums.Length];
            for (int i = 0; i < em.Length; i++)
            {
                em[i] = new LinearEMModel(n[i]);
            }
            return em;
        }
    }
}
