using System;
using System.Collections;
using com.elvanex.model;
using com.elvanex.stats;

namespace com.elvanex.process
{
	/// <summary>
	/// Mines several EM fits of the same genes: genes that hold more than half their probability
	/// in one component of every fit, and share those components fit by fit, form a selection.
	/// </summary>
	public class ProbabilityMinerProcess
	{
		protected AbstractEM[] ems;
		protected Selection[] selections;

		public ProbabilityMinerProcess(AbstractEM[] ems)
		{
			this.ems = ems;
		}

		public void doAnalysis()
		{
			int g = ems[0].Weights.Length;
			Hashtable byKey = new Hashtable();
			ArrayList list = new ArrayList();
			for (int j = 0; j < g; j++)
			{
				string key = "";
				foreach (AbstractEM em in ems)
				{
					double[] w = em.Weights[j];
					int best = 0;
					for (int c = 1; c < w.Length; c++)
						if (w[c] > w[best]) best = c;
					if (w[best] <= 0.5) { key = null; break; }
					key += best + "|";
				}
				if (key == null) continue;
				Selection s = (Selection)byKey[key];
				if (s == null)
				{
					s = new Selection(g);
					byKey[key] = s;
					list.Add(s);
				}
				s[j] = true;
			}
			ArrayList shared = new ArrayList();
			foreach (Selection s in list)
				if (s.NoSelected > 1) shared.Add(s);
			selections = (Selection[])shared.ToArray(typeof(Selection));
		}

		public Selection[] getSelection()
		{
			return selections;
		}
	}
}
