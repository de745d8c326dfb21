/*
 * Holds DGraph state (unmanaged graph and part-count pointers plus cluster results), with __dtor
 * running finalization explicitly.
 */
using System;
using System.Reflection;

namespace com.seqexpress.stats.metis
{
    public partial class DGraph
    {
        public unsafe int* NParts;
        public string Message;
        public int[] Clusters;
        unsafe graphdef* graph;

        public void __dtor()
        {
            // Suppressed first so the garbage collector won't run Finalize again after this
            // explicit call.
            GC.SuppressFinalize(this);
            MethodInfo finalize = typeof(DGraph).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance);
            if (finalize != null)
            {
                finalize.Invoke(this, null);
            }
        }
    }
}
