/*
 * Two serializable sub-models for the EM code: a profile with one value per dimension, and a line
 * given by an offset and per-step gradients. Each lists its parameters rounded to three decimals
 * through getSubObjects, and in full through ToString.
 */
using System;
using System.Text;

namespace com.elvanex.stats
{
	/// <summary>
	/// A model that is one value per dimension (a profile).
	/// </summary>
	[Serializable]
	public class LinearEMModel : EMSubModel
	{
		public double[] Data;

		public LinearEMModel(double[] d)
		{
			Data = d;
		}

		/// <summary>
		/// Read-only indexer; EucledianDistanceLinearEM reads the value it compares a row against
		/// through it.
		/// </summary>
		public double this[int dim]
		{
			get { return Data[dim]; }
		}

		public override object[] getSubObjects()
		{
			object[] result = new object[Data.Length];
			for (int i = 0; i < result.Length; i++)
				result[i] = "u: " + Math.Round(Data[i], 3);
			return result;
		}

		public override string ToString()
		{
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < Data.Length; i++)
				result.Append("(" + i + ")" + "value: " + Data[i] + "\n");
			return result.ToString();
		}
	}

	/// <summary>
	/// A model that is a start value and the step to each next dimension.
	/// </summary>
	[Serializable]
	public class LineEMModel : EMSubModel
	{
		public double offset;
		/// <summary>
		/// gradients[i] is the step from dimension i to i + 1, as GradientEM compares it with
		/// data[i + 1] - data[i].
		/// </summary>
		public double[] gradients;

		/// <summary>
		/// Leaves gradients null; getSubObjects and ToString need it set first.
		/// </summary>
		public LineEMModel()
		{
		}

		public LineEMModel(double offset, double[] gradients)
		{
			this.offset = offset;
			this.gradients = gradients;
		}

		public override object[] getSubObjects()
		{
			// One slot for the offset plus one per gradient: three gradients give four entries.
			object[] result = new object[gradients.Length + 1];
			result[0] = "offset: " + Math.Round(offset, 3);
			for (int i = 0; i < gradients.Length; i++)
				result[i + 1] = "gradient: " + Math.Round(gradients[i], 3);
			return result;
		}

		public override string ToString()
		{
			StringBuilder result = new StringBuilder("offset: " + offset + "\n");
			for (int i = 0; i < gradients.Length; i++)
				result.Append("(" + i + ")" + "gradient: " + gradients[i] + "\n");
			return result.ToString();
		}
	}
}
