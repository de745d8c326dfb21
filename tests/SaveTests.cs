/*
 * Saves work from the main form and reopens it, checking that data, the active filter and
 * selections come back, that a file which is not work is refused and that an unknown type stored
 * under a known key reads back as null. A GEO import is also saved and reopened. Private form
 * fields are reached by reflection, and the selection table is process-wide state.
 */
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using com.elvanex;
using com.elvanex.app;
using com.elvanex.command;
using com.elvanex.connection;
using com.elvanex.model;
using com.elvanex.stats;
using com.seqexpress.util;
using Xunit;

namespace GeneExpression.Tests
{
	public class SaveTests
	{
		internal static object field(MainSeqExpressForm form, string name)
		{
			// The fields are read by name, so renaming "filters" or "sageConnection" in the form
			// breaks these tests.
			return typeof(MainSeqExpressForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		[Fact]
		public void WorkRoundTripRestoresDataSelectionAndFilter()
		{
			PopulatedMatrix m = new PopulatedMatrix(new double[,] { { 1, 6, 8 }, { 7, 9, 2 } }, 2, 3);
			m.RowNames = new string[] { "a", "b" };
			m.Headers = new string[] { "x", "y", "z" };
			string file = Path.GetTempFileName(), text = Path.GetTempFileName();
			File.WriteAllText(text, "not a work file");
			using (MainSeqExpressForm form = new MainSeqExpressForm())
			{
				// The selection table is shared, so it is cleared first; otherwise Single() below
				// could see selections left by other tests.
				CommandObjectManager.getHandle().getSelectionTable().Reset();
				form.loadConnection(new MemoryConnection(m));
				FilterByValue f = new FilterByValue(FilterByValue.Operator.GreaterThan, 5);
				// Experiment "b" holds 7, 9, 2, so "> 5" drops gene z and leaves headers x and y.
				f.Action = "b";
				((Hashtable)field(form, "filters"))["f"] = f;
				SageConnection sc = (SageConnection)field(form, "sageConnection");
				sc.addFilter(f.Action, f);
				// The filter is stored in both the form's table and the SageConnection, and
				// reloading the connection puts the filtered data into the form.
				form.loadConnection(sc.CurrentConnection);
				Selection s = new Selection(2);
				s[1] = true;
				CommandObjectManager.getHandle().getSelectionTable().addSelection(s);
				form.saveWork(file);
				// A refused file leaves the loaded data in place: still 2 columns.
				Assert.False(form.openWork(text));
				Assert.Equal(2, form.Data.NumberOfColumns);
				Assert.True(form.openWork(file));
				Assert.Equal(new string[] { "x", "y" }, form.Data.Headers);
				// Row b (index 1), gene y (index 1) = 9.
				Assert.Equal(9.0, form.Data[1][1]);
				Selection back = CommandObjectManager.getHandle().getSelectionTable().Values.Cast<Selection>().Single();
				Assert.True(back[1] && !back[0]);
			}
			// An object of a type that no work holds is not read back.
			using (Stream f = File.Create(text))
				FileFormat.Serialize(f, new string[] { "SageConnection" }, new object[] { new System.Version(1, 2) });
			using (Stream f = File.OpenRead(text))
				Assert.Null(FileFormat.DeSerialize(f, new string[] { "SageConnection" })[0]);
		}

		[Fact]
		public void GeoWorkReopensAndANewImportIsSavedUnderANewName()
		{
			string file = Path.GetTempFileName();
			using (MainSeqExpressForm form = new MainSeqExpressForm())
			{
				form.Show();
				GEODataSetConnection c = new GEODataSetConnection();
				c.fileName = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "data", "geo", "GDS_tiny.soft");
				form.loadConnection(c);
				Matrix before = form.Data;
				form.saveWork(file);
				Assert.True(form.openWork(file));
				Assert.Equal(before.Headers, form.Data.Headers);
				Assert.Equal(before.RowNames, form.Data.RowNames);
				Assert.Equal(before[3][4], form.Data[3][4]);
				form.loadConnection(FilterCloseTests.genes(2));
				// FilterCloseTests.answered is expected to return non-null for the save menu after
				// the new import, which, going by the test name, saves it under a new name.
				Assert.NotNull(FilterCloseTests.answered(form, "saveMenu_Click"));
			}
		}
	}
}
