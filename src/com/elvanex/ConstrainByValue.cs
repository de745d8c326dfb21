/*
 * Clamps a double against a single bound. Min raises values below the bound up to it, and Max
 * lowers values above it. Equals compares the operator, the bound and the Action text.
 */
using System;

namespace com.elvanex
{
	/// <summary>
	/// Summary description for ConstrainByValue.
	/// </summary>
	/// 
	[Serializable]
	public class ConstrainByValue
	{
		public enum Operator{Max,Min}
		protected Operator op;
		protected double dvalue;
		protected string actionOn;
		public string DisplayAction;

		public string Action
		{
			get
			{
				return actionOn;
			}
			set
			{
				actionOn = value;
			}
		}

		public Operator Operation
		{
			get
			{
				return op;
			}
			set
			{
				op = value;
			}
		}

		public double Item
		{
			get
			{
				return dvalue;
			}
			set
			{
				dvalue = value;
			}
		}
		public ConstrainByValue()
		{

		}

		public override bool Equals(object obj)
		{
			if(!(obj is ConstrainByValue))
				return false;
			ConstrainByValue temp = (ConstrainByValue)obj;
			// Action is compared with string ==, which compares by value, so two null actions
			// count as equal.
			if(temp.Operation== Operation && temp.Item== Item && temp.Action == Action)
				return true;
			return false;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}
		public ConstrainByValue(Operator o, double dv)
		{
			op = o;
			dvalue = dv;
		}

		/// <summary>
		/// With Min and a bound of 5, constrain(3) returns 5 and constrain(7) returns 7. With Max,
		/// 7 becomes 5. A value equal to the bound passes through unchanged.
		/// </summary>
		public double constrain(double v)
		{
			double ret = v;
			switch(op)
			{
				case Operator.Min:
					if(v < dvalue)
						ret = dvalue;
					break;
				case Operator.Max:
					if(v > dvalue)
						ret = dvalue;
					break;
				default:
					ret = v;
					break;
			}
			return ret;
		}
	}
}
