using System;
using System.Collections;
using System.Windows.Forms;
using com.elvanex.connection;
using com.elvanex.model;
using com.elvanex.stats;
using com.seqexpress.genome.model;
using com.seqexpress.util;

namespace com.elvanex.command
{
	/// <summary>
	/// The application-wide registry of what commands work on: named matrices, the selection table,
	/// the model cache, the current connection and the species locations; status text goes to the
	/// main window's status bar.
	/// </summary>
	public class CommandObjectManager
	{
		protected static CommandObjectManager commandObjectManager = new CommandObjectManager();

		protected Hashtable matrices = new Hashtable();
		protected SelectionTable selectionTable = new SelectionTable();
		protected ProbModelCache probModelCache = new ProbModelCache();
		protected SpeciesLocationModel speciesLocationModel = new SpeciesLocationModel();
		protected Connection connection;
		protected StatusBar statusBar;
		protected Hashtable statusPanels = new Hashtable();

		protected CommandObjectManager()
		{
		}

		public static CommandObjectManager getHandle()
		{
			return commandObjectManager;
		}

		public Matrix getMatrix(string name)
		{
			return (Matrix)matrices[name];
		}

		/// <summary>
		/// A null matrix removes the name.
		/// </summary>
		public void setMatrix(string name, Matrix m)
		{
			if (m == null)
				matrices.Remove(name);
			else
				matrices[name] = m;
		}

		public SelectionTable getSelectionTable()
		{
			return selectionTable;
		}

		public void setSelectionTable(SelectionTable st)
		{
			selectionTable = st;
		}

		public ProbModelCache getProbModelCache()
		{
			return probModelCache;
		}

		public SpeciesLocationModel getSpeciesLocationModel()
		{
			return speciesLocationModel;
		}

		public Connection getConnection()
		{
			return connection;
		}

		public void setConnection(Connection sc)
		{
			connection = sc;
		}

		public string getMachineName()
		{
			return SeqExpressDefaults.DefaultServer;
		}

		public void setStatusBar(StatusBar sb)
		{
			statusBar = sb;
			statusPanels = new Hashtable();
		}

		delegate void StatusSetter(string id, string text);

		/// <summary>
		/// Shows the text in the status bar panel of the process id, made on first use.
		/// </summary>
		public void setStatus(string id, string text)
		{
			if (statusBar == null || !statusBar.IsHandleCreated)
				return;
			if (statusBar.InvokeRequired)
			{
				statusBar.BeginInvoke(new StatusSetter(setStatus), new object[] {id, text});
				return;
			}
			StatusBarPanel panel = (StatusBarPanel)statusPanels[id];
			if (panel == null)
			{
				panel = new StatusBarPanel();
				panel.AutoSize = StatusBarPanelAutoSize.Contents;
				panel.Tag = id;
				statusPanels[id] = panel;
				statusBar.Panels.Add(panel);
			}
			panel.Text = text;
		}
	}
}
