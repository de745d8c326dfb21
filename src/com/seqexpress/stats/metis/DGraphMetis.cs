using System;
using System.Runtime.InteropServices;

namespace com.seqexpress.stats.metis
{
	/// <summary>
	/// A graph in the compressed adjacency form METIS reads, all in unmanaged memory.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct graphdef
	{
		public int nvtxs;
		public int nedges;
		public int* xadj;
		public int* adjncy;
		public int* adjwgt;
		public int* part;
		public int edgecut;
	}

	/// <summary>
	/// Partitions a weighted graph into parts of about the same size with METIS (Debian libmetis5).
	/// </summary>
	public unsafe partial class DGraph
	{
		const string Metis = "libmetis.so.5";

		[DllImport(Metis)]
		static extern int METIS_SetDefaultOptions(int* options);

		[DllImport(Metis)]
		static extern int METIS_PartGraphKway(int* nvtxs, int* ncon, int* xadj, int* adjncy, int* vwgt, int* vsize,
			int* adjwgt, int* nparts, float* tpwgts, float* ubvec, int* options, int* edgecut, int* part);

		[DllImport(Metis)]
		static extern int METIS_PartGraphRecursive(int* nvtxs, int* ncon, int* xadj, int* adjncy, int* vwgt, int* vsize,
			int* adjwgt, int* nparts, float* tpwgts, float* ubvec, int* options, int* edgecut, int* part);

		public DGraph()
		{
			NParts = (int*)Marshal.AllocHGlobal(sizeof(int));
			graph = (graphdef*)Marshal.AllocHGlobal(sizeof(graphdef));
			*graph = new graphdef();
		}

		/// <summary>
		/// Takes the graph as xadj (nxadj = nodes + 1 offsets) into adjncy with a weight per entry.
		/// Neighbours outside the graph and self-loops are left out; negative weights count as 0.
		/// </summary>
		public bool FromArray(int nxadj, int nadjncy, int[] xadj, int[] adjncy, int[] adjwgt)
		{
			int n = nxadj - 1;
			if (n < 1 || xadj.Length < nxadj || adjncy.Length < nadjncy || adjwgt.Length < nadjncy || xadj[0] != 0 || xadj[n] != nadjncy)
			{
				Message = "The graph arrays do not fit together";
				return false;
			}
			free();
			graph->nvtxs = n;
			graph->xadj = (int*)Marshal.AllocHGlobal(sizeof(int) * nxadj);
			graph->adjncy = (int*)Marshal.AllocHGlobal(sizeof(int) * Math.Max(1, nadjncy));
			graph->adjwgt = (int*)Marshal.AllocHGlobal(sizeof(int) * Math.Max(1, nadjncy));
			graph->part = (int*)Marshal.AllocHGlobal(sizeof(int) * n);
			int e = 0;
			for (int i = 0; i < n; i++)
			{
				graph->xadj[i] = e;
				for (int k = xadj[i]; k < xadj[i + 1]; k++)
				{
					if (adjncy[k] < 0 || adjncy[k] >= n || adjncy[k] == i)
						continue;
					graph->adjncy[e] = adjncy[k];
					graph->adjwgt[e] = Math.Max(0, adjwgt[k]);
					e++;
				}
			}
			graph->xadj[n] = e;
			graph->nedges = e;
			return true;
		}

		/// <summary>
		/// Cuts the graph into parts of about partSize nodes; Clusters then holds each node's part.
		/// </summary>
		public bool PartitionGraph(int partSize)
		{
			int n = graph->nvtxs;
			*NParts = Math.Max(1, n / Math.Max(1, partSize));
			if (*NParts == 1)
			{
				Clusters = new int[n];
				return true;
			}
			int* options = stackalloc int[40];
			METIS_SetDefaultOptions(options);
			int ncon = 1;
			int edgecut;
			int rc = *NParts <= 8
				? METIS_PartGraphRecursive(&graph->nvtxs, &ncon, graph->xadj, graph->adjncy, null, null, graph->adjwgt, NParts, null, null, options, &edgecut, graph->part)
				: METIS_PartGraphKway(&graph->nvtxs, &ncon, graph->xadj, graph->adjncy, null, null, graph->adjwgt, NParts, null, null, options, &edgecut, graph->part);
			if (rc != 1)
			{
				Message = "METIS error " + rc;
				return false;
			}
			graph->edgecut = edgecut;
			Clusters = new int[n];
			Marshal.Copy((IntPtr)graph->part, Clusters, 0, n);
			return true;
		}

		void free()
		{
			if (graph == null)
				return;
			Marshal.FreeHGlobal((IntPtr)graph->xadj);
			Marshal.FreeHGlobal((IntPtr)graph->adjncy);
			Marshal.FreeHGlobal((IntPtr)graph->adjwgt);
			Marshal.FreeHGlobal((IntPtr)graph->part);
			*graph = new graphdef();
		}

		~DGraph()
		{
			free();
			Marshal.FreeHGlobal((IntPtr)graph);
			Marshal.FreeHGlobal((IntPtr)NParts);
			graph = null;
			NParts = null;
		}
	}
}
