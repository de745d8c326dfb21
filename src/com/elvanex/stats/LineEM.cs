/*
 * Fits one line-shaped model per cluster to the inherited data rows: the first column is an offset
 * and each later column is reached by adding a gradient step. Initial models come from hard
 * selections and refined models from per-row weights, both by averaging offsets and step
 * differences. getResidual then scores a row against a model by walking the model's line.
 */
using System;

namespace com.elvanex.stats
{
	/// <summary>
	/// Summary description for LineEM.
	/// </summary>
	public class LineEM : AbstractEM
	{
		public LineEM()
		{
		}

		/// <summary>
		/// Averages the first column as offset, and each step data[j][k+1]-data[j][k] as gradient
		/// k, over the rows each selection marks; e.g. rows {1,3} and {3,7} give offset 2 and
		/// gradient 3. Gradient arrays are sized from data[0], so every row is taken to share its
		/// length.
		/// </summary>
		public override EMModel[] getModelFromComponents(com.elvanex.model.Selection[] com) {
			double[][] t_grads = new double[com.Length][];
			double[] t_offs = new double[com.Length];
			for (int i = 0; i < t_grads.Length; i++) {
				t_grads[i] = new double[data[0].Length - 1];
				for (int j = 0; j < com[i].Length; j++) {
					if (com[i][j]) {
						t_offs[i] = t_offs[i] + data[j][0];
						for (int k = 0; k < data[j].Length - 1; k++) {
							t_grads[i][k] = t_grads[i][k] + (data[j][k + 1] - data[j][k]);
						}
					} // if has component
				} // each element
				t_offs[i] = t_offs[i] / com[i].NoSelected;
				for (int j = 0; j < t_grads[i].Length; j++)
					t_grads[i][j] = t_grads[i][j] / com[i].NoSelected;
			} // each component
			LineEMModel[] lem = new LineEMModel[com.Length];
			for (int i = 0; i < com.Length; i++)
				lem[i] = new LineEMModel(t_offs[i], t_grads[i]);
			
			return lem;
		}

		/// <summary>
		/// This per-dimension overload contributes no residual for line models.
		/// </summary>
		public override double getResidual(int rowNo, EMModel emmodel, int dim, int modelSub) {
			return 0.0;
		}

		/// <summary>
		/// Starts at the offset, adds gradients cumulatively, sums the absolute gaps to the row and
		/// squares the total; e.g. offset 2 and gradient 3 against row {1,7} give gaps 1 and 2, so
		/// (1+2)^2 = 9.
		/// </summary>
		public override double getResidual(int rowNo, EMModel emmodel) {
			double res = 0.0;
			LineEMModel lsm = (LineEMModel)emmodel;

			double cdim = 0;
			for (int i = 0; i < data[rowNo].Length; i++) {
				if (i == 0) {
					res = res + Math.Abs(lsm.offset - data[rowNo][0]);
					cdim = lsm.offset;
				} else {
					cdim = cdim + lsm.gradients[i - 1];
					res = res + Math.Abs(cdim - data[rowNo][i]);
				}
			}
			return res * res;
		}

		/// <summary>
		/// Weighted form of the component averaging: weights[j][i] is row j's weight for component
		/// i, and the component count comes from weights[0].Length.
		/// </summary>
		public override EMModel[] recalculateModel(double[][] weights) {
			LineEMModel[] lem = new LineEMModel[weights[0].Length];
			double[] noms = new double[weights[0].Length];
			for (int i = 0; i < lem.Length; i++) {
				lem[i] = new LineEMModel();
				lem[i].gradients = new double[data[0].Length - 1];
				for (int j = 0; j < data.Length; j++) {
					noms[i] += weights[j][i];
					for (int k = 0; k < data[j].Length; k++) {
						if (k == 0)
							lem[i].offset += data[j][k] * weights[j][i];
						else
							lem[i].gradients[k - 1] += (data[j][k] - data[j][k - 1]) * weights[j][i];
					}
				}
			}
			// Division runs only after all rows are summed, turning each total into a mean
			// weighted by that component's summed weight noms[i].
			for (int i = 0; i < lem.Length; i++) {
				lem[i].offset /= noms[i];
				for (int j = 0; j < lem[i].gradients.Length; j++) {
					lem[i].gradients[j] /= noms[i];
				}
			}
			return lem;
		}
	}
}
