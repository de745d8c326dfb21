/*
 * Serializable graph data: float distances, a jagged connection array, and Details text, which
 * ToString returns.
 */
namespace com.elvanex
{
    [System.Serializable]
    public class GraphDefinition
    {
        public float[] Distance;
        public int[][] Connection;
        public string Details;  

        public override string ToString()
        {
            return Details;
        }
    }
}
