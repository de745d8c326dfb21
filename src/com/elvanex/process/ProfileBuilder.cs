using System;
using System.Collections;
using com.elvanex.model;

namespace com.elvanex.process
{
	/// <summary>
	/// Finds the bumps in the gene profiles of Data[experiment, gene]: genes whose values rise to
	/// one maximum inside the run of experiments and fall after it, one selection per experiment
	/// of the maximum.
	/// </summary>
	public class ProfileBuilder
	{
		public double[,] Data;
		protected Selection[] selections;

		public void doAnalysis()
		{
			int e = Data.GetLength(0), g = Data.GetLength(1);
			Selection[] byTop = new Selection[e];
			ArrayList list = new ArrayList();
			for (int j = 0; j < g; j++)
			{
				int top = 0;
				while (top < e - 1 && Data[top + 1, j] > Data[top, j]) top++;
				int end = top;
				while (end < e - 1 && Data[end + 1, j] < Data[end, j]) end++;
				if (top == 0 || top == e - 1 || end != e - 1) continue;
				if (byTop[top] == null)
				{
					byTop[top] = new Selection(g);
					list.Add(byTop[top]);
				}
				byTop[top][j] = true;
			}
			selections = (Selection[])list.ToArray(typeof(Selection));
		}

		public Selection[] getSelection()
		{
			return selections;
		}
	}
}
