/*
 * Holds models, a weight grid, a selection helper and an optional parameter order. Every
 * constructor goes through init, and a jagged double weight array is first converted to a float
 * grid. getGeneName falls back to the index as text when there is no helper or the index lies past
 * its row names.
 */
namespace com.elvanex.widget.prob
{
    using System.Windows.Forms;
    using com.elvanex.model;
    using com.elvanex.stats;

    public class ProbabilityModelControl
    {
        public EMModel[] Model;
        public float[,] Weights;
        public SelectionHelper Helper;
        public int[] ParamOrder;
        public string getModelName(int no)
        {
            // A model's name is just its number as text.
            return no.ToString();
        }
        public ProbabilityModelControl(EMModel[] mo, float[,] val, SelectionHelper sh)
        {
            init(mo, val, sh, null);
        }
        public ProbabilityModelControl(EMModel[] mo, float[,] val, SelectionHelper sh, int[] order)
        {
            init(mo, val, sh, order);
        }
        protected void init(EMModel[] mo, float[,] val, SelectionHelper sh, int[] order)
        {
            Model = mo;
            Weights = val;
            Helper = sh;
            ParamOrder = order;
        }
        public ProbabilityModelControl(EMModel[] mo, double[][] val, SelectionHelper sh){
            init(mo, convertWeights(val), sh, null);
        }

        public string getGeneName(int ii)
        {
            if (Helper == null)
                return ii + "";
            if (Helper.RowNames.Length <= ii)
                return ii + "";
            return Helper.RowNames[ii];
        }
        public static float[,] convertWeights(double[][] we)
        {
            // Needs at least one row; the column count comes from the first row, so a longer later
            // row is cut short and a shorter one throws. Each double is narrowed to float, losing
            // precision.
            float[,] f = new float[we.Length, we[0].Length];
            for (int i = 0; i < f.GetLength(0); i++)
            {
                for (int j = 0; j < f.GetLength(1); j++)
                    f[i, j] = (float)we[i][j];
            }
            return f;
        }
       
    }
}
