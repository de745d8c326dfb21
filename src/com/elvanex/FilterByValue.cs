/*
 * Holds one numeric threshold and a comparison operator, and filter tests each candidate double
 * against it, keeping the value only when that comparison holds. The test reads the virtual Item
 * property, so a subclass that overrides Item changes the threshold used. Comparison, Label, Max,
 * Min and DisplayHeader are stored here, but filter never reads them.
 */
namespace com.elvanex{
using System;
	[Serializable]
	public class FilterByValue : com.elvanex.Filter{

		#region members

		public enum Operator{
			LessThan,
			GreaterThan,
			EqualTo,
			NotEqualTo,
			LessThanOrEqual,
			GreaterThanOrEqual
		};

		public enum Mode{
			Value,
			MaxMinusMin,
			MaxDividedMin
		};

		public Mode Comparison{
			get{return this.bx;}
			set{this.bx = value;}
		}
		protected Mode bx= Mode.Value;

		// The action on the parameter
		public string Action{
			get{ return this.actionOn;}
			set{ this.actionOn = value;}
		}

		public Operator Operation{
			get{return op;}
			set{op = value;}
		}

		// For simple value
		public virtual double Item{
			get{return dvalue;}
			set{dvalue = value;}
		}
		

		protected Operator op;
		protected double dvalue;
		protected string label;
		public double Max;
		public double Min;
		protected string actionOn;
		public string DisplayHeader;

		#endregion

		public FilterByValue(){
			
		}		

		public string Label{
			get{
				return this.label;
			}
			set{
				label = value;
			}
		}

		/// <summary>
		/// Equality compares only Operation, Item and Action, so filters that differ only in Label,
		/// Comparison, Max or Min count as equal.
		/// </summary>
		public override bool Equals(object obj) {
			if(! (obj is FilterByValue)) 
				return false;
			FilterByValue val = (FilterByValue) obj;
			if(val.Operation == this.Operation && 
					val.Item == this.Item &&
					val.Action == this.Action) 	
				return true;
			return false;
		}

		public override int GetHashCode() {
			return base.GetHashCode ();
		}

		/// <summary>
		/// Action stays null here.
		/// </summary>
		public FilterByValue(Operator o, double dv){
			op = o;
			dvalue = dv;
		}
		
		/// <summary>
		/// With GreaterThan and Item 5, filter(7) returns true and filter(5) returns false. A NaN
		/// input fails every operator except NotEqualTo.
		/// </summary>
		public virtual bool filter(double v){
			bool keep = false;
			switch(op){
				case Operator.LessThan:
					if(v < Item)
						keep = true;
					break;
				case Operator.GreaterThan:
					if(v > Item)
						keep = true;
					break;
				case Operator.EqualTo:
					if(v == Item)
						keep = true;
					break;
				case Operator.NotEqualTo:
					if(v != Item)
						keep = true;
					break;
				case Operator.LessThanOrEqual:
					if( v <= Item)
						keep = true;
					break;
				case Operator.GreaterThanOrEqual:
					if(v >= Item)
						keep = true;
					break;
			}
			return keep;
		}
	}
}
