namespace com.elvanex.model
{
    /// The definition of a hierarchy. Requires
    /// distance between nodes, connection between nodes and
    /// number of nodes in the hierarchy. The order is the list
    /// of node numbers in the ordering defined by distance/connection
    [System.Serializable]
    public class HierarchyDefinition : GraphDefinition
    {
        /// <summary>
        /// Node numbers listed in the order that Distance and Connection define.
        /// </summary>
        public int[] Order;
        public Selection SubSelection;
        public string[] Names;
    }
}
