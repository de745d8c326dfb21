using System;
using System.Collections;
using com.elvanex.model;
using com.elvanex.stats;

namespace com.elvanex.widget.prob
{
	/// <summary>
	/// A fitted model (the template) and its models evaluated again on other data.
	/// </summary>
	[Serializable]
	public class EMModelCollection
	{
		public EMModelResult template;

		/// <summary>
		/// The name of the collection is the name of its template.
		/// </summary>
		public string DisplayString
		{
			get { return template.DisplayString; }
			set { template.DisplayString = value; }
		}
		protected ArrayList results = new ArrayList();

		public EMModelCollection(EMModelResult template, SelectionHelper sh)
		{
			this.template = template;
			if (template.SelectionHelper == null)
				template.SelectionHelper = sh;
			results.Add(template);
		}

		public object[] Model
		{
			get { return results.ToArray(); }
		}

		public EMModelResult[] getResults()
		{
			return (EMModelResult[])results.ToArray(typeof(EMModelResult));
		}

		public void addEMResult(EMModelResult r)
		{
			results.Add(r);
		}

		public void removeEMResult(EMModelResult r)
		{
			results.Remove(r);
		}

		/// <summary>
		/// Weighs the rows of newData against the template's models.
		/// </summary>
		public EMModelResult createResult(Matrix newData)
		{
			AbstractEM em = (AbstractEM)Activator.CreateInstance(template.EMType);
			em.Data = newData;
			em.Model = template.Models;
			em.ResidualBeta = template.ResidualBeta;
			EMModelResult r = new EMModelResult();
			r.EMType = template.EMType;
			r.Models = template.Models;
			r.ResidualBeta = template.ResidualBeta;
			r.Weights = EMModelResult.convertWeights(em.GenerateProbs());
			r.SelectionHelper = new SelectionHelper(newData.RowNames);
			r.ParamNames = newData.Headers;
			r.DisplayString = template.DisplayString + " on new data";
			return r;
		}

		public override string ToString()
		{
			return DisplayString;
		}
	}
}
