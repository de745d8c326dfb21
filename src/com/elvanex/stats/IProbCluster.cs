namespace com.elvanex.stats
{
	/// <summary>
	/// A clustering that gives each row a probability of belonging to each model.
	/// </summary>
	public interface IProbCluster
	{
		double[][] getProbs();
		AbstractEM getAbstractEM();
	}

	/// <summary>
	/// Builds a graph over the rows of a matrix.
	/// </summary>
	public interface IGraphCreator
	{
		void setData(Matrix m);
		void doAnalysis();
		int[][] getConnectionTable();
		double getDistance(int i, int j);
	}
}
