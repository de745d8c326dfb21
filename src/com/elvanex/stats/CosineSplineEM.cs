/*
 * Scores how closely a data row matches a model row, by shape rather than scale. Both series are
 * put on evenly spaced knots, a natural cubic spline is fitted through each by the nested SpCoeffs
 * class, and both splines are sampled at unit steps. The samples give a cosine similarity, and the
 * residual is (1 − cosine)². SpCoeffs must have compute called before its z and h arrays are read,
 * because getResidual uses them to evaluate each spline.
 */
using System ;

namespace com.elvanex.stats {
	public class CosineSplineEM : LinearEM {

		/// <summary>
		/// Distance between neighbouring knots, and so the number of unit-step samples taken across
		/// each spline interval.
		/// </summary>
		protected int NoSamples =  20 ;


		 public CosineSplineEM() {
			DisplayName = "CosineSpline Model EM" ;
			Id = "CosineSplineModelEMProcess" ;
		}

		 /// <summary>
		 /// This per-dimension overload does no comparison and returns 0 for every argument.
		 /// </summary>
		 public override double getResidual(int rowNo, EMModel elm, int dim, int modelSub) {
		 	    return 0 ;
		 }
		public override double getResidual(int rowNo, EMModel elm) {
			LinearEMModel lelm = (LinearEMModel) elm ;
			double retVal = 0 ;
			int k = 0 ;
			
			// The model's length sets the knot count, and the data row is read at the same
			// indices.
			int n = lelm.Data.Length ;
			double [] x = new double [lelm.Data.Length] ;
			double [] y = new double [lelm.Data.Length] ;
			double [] m = new double [Data [rowNo].Length] ;
			for (int ii = 0 ; ii < n ; ii ++) {
				// With NoSamples 20 and n = 3, the knots are 0, 20 and 40, so 40 samples are taken
				// at t = 0 to 39.
				x [ii] = ii * NoSamples ;
				y [ii] = lelm [ii] ;
				m [ii] = Data [rowNo] [ii] ;
			}
			SpCoeffs y_model = new SpCoeffs (n - 1, x, y) ;
			y_model.compute();
			SpCoeffs y_exper= new SpCoeffs (n - 1, x, m) ;
			y_exper.compute() ;
			
			bool firstime = true ;
			double expectation_ym  = 0 ;
			double expectation_yemm = 0 ;
			
			double expectation_ym_diff = 0 ;
			double expectation_yemm_diff = 0 ;
			double expectation_ym_yemm = 0 ;
			
			
			
			
			// Each interval is stepped from its left knot up to, but not including, its right
			// knot; the last knot itself is never sampled.
			for (int jj = 0 ; jj < n - 1 ; jj ++) {
				double t_sub = x [jj] ;
				double y_sub = y [jj];
				double m_sub = m [jj] ;
				while (t_sub < x [jj + 1]) {
					k ++ ;
					double t_sub_next = t_sub +1;
					double dfac_next = (x [jj + 1] - t_sub) * (x [jj + 1] - t_sub) * (x [jj + 1] - t_sub) ;
					double dfac = (t_sub - x [jj]) * (t_sub - x [jj]) * (t_sub - x [jj]) ;
					// This is the cubic spline value at t_sub, built from the interval's second
					// derivatives z, its width h and the two knot values.
					double y_value = ((y_model.z[jj] * dfac_next) / (6 * y_model.h[jj])) + ((y_model.z[jj+1] * dfac) / (6 * y_model.h[jj])) + ((( y[jj+1] / y_model .h[jj]) - (y_model.z[jj+1] * y_model.h[jj] / 6)) * (t_sub - x[jj])) + ((y[jj] / y_model.h[jj] - (y_model.z[jj] * y_model.h[jj] / 6)) * (x[jj+1] - t_sub)) ;
					double m_value = ((y_exper.z[jj] * dfac_next) / (6 * y_exper.h[jj])) + ((y_exper.z[jj+1] * dfac) / (6 * y_exper.h[jj])) + ((( m [jj+1] / y_exper .h[jj]) - (y_exper.z[jj+1] * y_exper.h[jj] / 6)) * (t_sub - x[jj])) + ((m [jj] / y_exper.h[jj] - (y_exper.z [jj] * y_exper.h[jj] / 6)) * (x[jj+1] - t_sub)) ;
					
					
					// The first sample, at t = 0, is left out of every sum.
					if (firstime) {
						firstime = false ;
					}
					else {
						expectation_ym  += Math.Pow (y_value, 2);
						expectation_yemm += Math.Pow (m_value, 2);
						expectation_ym_diff += y_value ;
						expectation_yemm_diff += m_value;
						expectation_ym_yemm += y_value * m_value ;
					}

					t_sub = t_sub_next ;
					y_sub = y_value ;
					m_sub = m_value ;
				}
			}
			// These become the Euclidean norms of the sampled model and data curves.
			expectation_ym = Math.Sqrt (expectation_ym) ;
			expectation_yemm = Math.Sqrt (expectation_yemm) ;

			
			double expectation =0 ;			
			// If both curves are flat zero, they count as identical and the residual is 0.
			if ((expectation_ym == 0) && (expectation_yemm == 0)) {
				expectation = 1 ;
			}
			else if (expectation_ym == 0) {
				// A zero norm means every counted model sample was 0, so the substituted sum is
				// also 0, the cosine is 0 and the residual is 1.
				expectation_ym = data [rowNo].Length  ;
				expectation_ym_yemm = expectation_ym_diff ;
				expectation = expectation_ym_yemm / (expectation_ym * expectation_yemm)  ;
				
			}
			else if (expectation_yemm == 0) {
				expectation_yemm = data [rowNo].Length ;
				expectation_ym_yemm = expectation_yemm_diff ;
				expectation = expectation_ym_yemm / (expectation_ym * expectation_yemm) ;
			}
			else  {
				expectation = expectation_ym_yemm / (expectation_ym * expectation_yemm) ;
			}
			retVal = 1 -  expectation ;

			// Squaring keeps the residual non-negative; for cosines in [-1, 1] it lies between 0
			// and 4.
			retVal = (retVal *retVal) ; 
			return retVal ;
		}
		
		
		
		
		
		/// <summary>
		/// Computes the second derivatives z of a natural cubic spline through points (x, y), where
		/// nn is the last index.
		/// </summary>
		private class SpCoeffs {
			private double [] x ;
			private double [] y ;
			public  double [] u , v , h, b, z ;
			private int n ;
			public SpCoeffs (int nn, double [] xx, double [] yy) {
				n = nn ;
				x = new double [n + 1] ;
				y = new double [n + 1] ;
				z = new double [n + 1] ;
				u = new double [n +  1] ;
				v = new double [n + 1] ;
				h = new double [n + 1] ;
				b = new double [n + 1] ;
				// The freshly allocated x and y arrays are replaced by the caller's arrays, so the
				// caller's data is read directly.
				x = xx ;
				y = yy ;
			
			}
			public void compute () {
				for (int jj = 0 ; jj < n ; jj ++) {
					// h holds each interval's width, and b holds six times its slope.
					h [jj] = x [jj + 1] - x [jj] ;
					b [jj] = 6 * (y [jj + 1] - y [jj])/ h [jj] ;
				}
				// Forward elimination of the tridiagonal system for the interior second
				// derivatives.
				u [1] = 2 * (h [0] + h [1]) ;
				v [1] = b [1] - b [0] ;
				for (int jj = 2 ; jj < n ; jj ++) {
					u [jj] = 2 * (h[jj] + h [jj - 1]) - h [jj - 1] * h [jj - 1] / u [jj - 1] ;
					v [jj] = b [jj] - b [jj - 1] - h [jj - 1] * v [jj - 1] / u [jj - 1] ;
				}
				// Natural end conditions fix the second derivative at 0 at both ends, and back
				// substitution fills the interior values.
				z [n]  =0;
				for (int jj = n -1 ; jj > 0 ; jj --) {
					z [jj] = (v [jj] - h [jj] * z [jj + 1]) / u [jj] ;
				}
				z[0] =0 ;
					
			}
		
		}

	}
}
