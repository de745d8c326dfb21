/*
 * Scores how far a data row lies from an EM model. Natural cubic splines are fitted through both,
 * sampled at unit steps, and their absolute gaps are summed, scaled and squared. SpCoeffs supplies
 * the second derivatives that getResidual evaluates.
 */
using System;
using com.elvanex.model;
using com.elvanex.util;

namespace com.elvanex.stats
{
	/// <summary>
    /// EM process for Spline model.
	/// </summary>
	public class SplineEM : LinearEM
	{
		protected int NoSamples = 20;		
		/// <summary>
		/// 0 subtracts no offset, other values subtract the gap at the first sample, and 2 retakes
		/// that offset in every knot interval.
		/// </summary>
		protected int mode = 0;

		public SplineEM()
		{
			this.DisplayName = "Spline Model EM";
			this.Id = "SplineModelEMProcess";
		}
		
		private class SpCoeffs
		{
			private double[]x,y;
			public double[] u, v, h, b, z;
			private int n;

			public SpCoeffs(int nn, double[]xx, double[]yy)
			{
				n=nn;
				
				x=new double[n+1];
				y=new double[n+1];
				z=new double[n+1];
				u=new double[n+1];
				v=new double[n+1];
				h=new double[n+1];
				b=new double[n+1];
				
				x=xx;
				y=yy;
			}
			
			/// <summary>
			/// Solves for second derivatives z by forward elimination into u and v, then back
			/// substitution, keeping z[0] and z[n] at 0 for natural ends.
			/// </summary>
			public void compute()
			{
				for(int i=0;i<n;i++)
				{
					h[i]=x[i+1]-x[i];
					b[i]=6*(y[i+1]-y[i])/h[i];
				}
				
				u[1]=2*(h[0]+h[1]);
				v[1]=b[1]-b[0];
				for(int i=2;i<n;i++)
				{
					u[i]=2*(h[i]+h[i-1])-h[i-1]*h[i-1]/u[i-1];
					v[i]=b[i]-b[i-1]-h[i-1]*v[i-1]/u[i-1];
				}    
				
				z[n]=0;
				for(int i=n-1;i>0;i--)
				{
					z[i]=(v[i]-h[i]*z[i+1])/u[i];
				}
				z[0]=0;
			}
		}
		
		public override double getResidual(int rowNo, EMModel elm)
		{
			LinearEMModel lemm = (LinearEMModel)elm;
			double res = 0.0;
			int cnt =0;
			

			double sresidual = 0.0;
			
			int count = lemm.Data.Length;
			
			// Knots sit at multiples of NoSamples, e.g. 0, 20, 40 for three model values;
			// Data[rowNo] must hold at least that many values.
			double [] x = new double [lemm.Data.Length];
			double [] y = new double [lemm.Data.Length];
			double [] z = new double [Data[rowNo].Length];
			
			for(int i=0;i<count;i++)
			{
				x[i]=i*NoSamples;
				y[i]=lemm[i];
				z[i]=Data[rowNo][i];
			}
			
			SpCoeffs Cy = new SpCoeffs(count-1, x,y);
			Cy.compute();

			SpCoeffs Cz = new SpCoeffs(count-1, x,z);
			Cz.compute();

			bool first = true;
			double _ty,_tz;
			// Samples run from each left knot up to but not including the right one, so knots 0,
			// 20, 40 give t = 0..39.
			for(int i=0;i<count-1;i++)
			{
				if(mode==2) first = true;

				double t = x[i];
				while(t<x[i+1])
				{
					cnt++;
					double tprev=t;
					t=t+1;

					double t1 = (x[i+1]-tprev)*(x[i+1]-tprev)*(x[i+1]-tprev);
					double t2 = (tprev-x[i])*(tprev-x[i])*(tprev-x[i]);
					_ty = Cy.z[i]*t1/(6*Cy.h[i])+Cy.z[i+1]*t2/(6*Cy.h[i])+ 
						(y[i+1]/Cy.h[i]-Cy.z[i+1]*Cy.h[i]/6)*(tprev-x[i])+
						(y[i]/Cy.h[i]-Cy.z[i]*Cy.h[i]/6)*(x[i+1]-tprev);
					
					_tz=Cz.z[i]*t1/(6*Cz.h[i])+Cz.z[i+1]*t2/(6*Cz.h[i])+ 
						(z[i+1]/Cz.h[i]-Cz.z[i+1]*Cz.h[i]/6)*(tprev-x[i])+
						(z[i]/Cz.h[i]-Cz.z[i]*Cz.h[i]/6)*(x[i+1]-tprev);
	
  
					// include counting offset to get actual difference
					if(first && mode != 0)
					{
						sresidual = _ty - _tz;
						first = false;
					}
					
					res = res + (double)System.Math.Abs(_ty - _tz - sresidual);
				}    
      
			}   

			// E.g. a summed gap of 40 with NoSamples 20 gives 2, returned as 4.
			if(res!=0)
				res=res/NoSamples;

			// return Squared residual.
			return(res*res);
		}

		public override string ToString()
		{
			return this.GetType().Name + "-" + mode;
		}
	}
}
