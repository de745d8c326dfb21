using System;
using System.Threading;
using com.elvanex.process;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.LinearAlgebra.Factorization;

namespace com.elvanex.stats
{
	/// <summary>
	/// Singular value decomposition Data = U S V' of a matrix with at least as many rows as
	/// columns; U holds the left singular vectors, one per column of Data, largest first.
	/// </summary>
	public class SVD : ProcessState
	{
		public Matrix Data;
		public double[,] U;

		public SVD()
		{
			DisplayName = "Singular value decomposition";
			Id = "SVD";
			AssociatedThread = new Thread(new ThreadStart(doAnalysis));
			AssociatedThread.Name = "SVDThread";
		}

		public void doAnalysis()
		{
			try
			{
				// The thin QR keeps U as small as Data: Data = QR and R = Ur S V', so U = Q Ur.
				QR<double> qr = MatrixMaths.toDense(Data).QR(QRMethod.Thin);
				U = (qr.Q * qr.R.Svd(true).U).ToArray();
				ChangeState(States.Stopped);
			}
			catch (Exception ex)
			{
				if (currentState == States.Aborted) return;
				addMessage("Internal error " + ex);
				ChangeState(States.Failed);
			}
		}
	}
}
