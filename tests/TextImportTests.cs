/*
 * Runs the text import wizard end to end on a small CSV file without user input. It then loads the
 * resulting connection into the main window and checks the data, including how bad rows and cells
 * are read. Each wizard step is hooked before showWizard runs by walking the NextForm chain, so
 * every step fills in its settings and presses its default button as soon as it appears.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using com.elvanex.app;
using com.elvanex.import;
using Xunit;

namespace GeneExpression.Tests
{
	public class TextImportTests
	{
		static IEnumerable<Control> all(Control c)
		{
			// Depth first: each child comes before its own descendants, so the combo boxes come
			// out in control-tree order.
			return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(all(x)));
		}

		// Each step, once shown, gets the column roles (HeaderForm) and presses Next/Finish.
		static void pressNext(Form f, string[] roles)
		{
			f.Shown += delegate {
				if (f is HeaderForm)
				{
					ComboBox[] cbs = all(f).OfType<ComboBox>().ToArray();
					// The roles go to the first combo boxes in that order, one per file column.
					for (int i = 0; i < roles.Length; i++) cbs[i].Text = roles[i];
				}
				// Queued with BeginInvoke so that the click happens after Shown has finished and
				// the form is fully up.
				f.BeginInvoke((MethodInvoker)delegate { ((Button)f.AcceptButton).PerformClick(); });
			};
		}

		[Fact]
		public void WizardConfiguresACsvImportWhichLoadsAndCloses()
		{
			ImportForm import = new ImportForm();
			import.FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "textimport", "expr.csv");
			all(import).OfType<RadioButton>().First(r => r.Text == "Comma Seperated").Checked = true;
			string[] roles = { "Id", "Description", "Annotation", "Data", "Data" };
			// Hooks are attached to every step before the wizard starts, because each form is
			// shown from inside showWizard.
			for (WizardMainForm f = import; f != null; f = (WizardMainForm)f.NextForm)
				pressNext(f, roles);
			Assert.True(import.showWizard());
			// Roles map to columns by position: Id is 0, Description 1, Annotation 2, and Data 3
			// and 4.
			Assert.Equal(new[] { 3, 4 }, import.connection.DataColumns);
			Assert.Equal(new[] { 2 }, import.connection.AnnotationColumns);
			Assert.Equal(1, import.connection.DescriptionColumn);
			Assert.Equal(new[] { ',' }, import.connection.columnDelimiter);
			// The wizard forms are disposed by hand after use.
			for (WizardMainForm f = import; f != null; f = (WizardMainForm)f.NextForm)
				f.Dispose();

			using (MainSeqExpressForm form = new MainSeqExpressForm())
			{
				form.loadConnection(import.connection);
				Assert.Equal(new[] { "e1", "e2" }, form.Data.RowNames);
				Assert.Equal(new[] { "id", "sym" }, form.mappings);
				// The short row is left out, and a repeated id keeps its first row.
				Assert.Equal(new[] { "g1", "g2", "g3" }, form.Data.Headers.OrderBy(h => h));
				int g2 = Array.IndexOf(form.Data.Headers, "g2"), g3 = Array.IndexOf(form.Data.Headers, "g3");
				// The empty and the non-numeric cell both read as 0.
				Assert.Equal(new[] { 0.0, 3.0, 0.0, -4.0 }, new[] { form.Data[0][g2], form.Data[1][g2], form.Data[0][g3], form.Data[1][g3] });
				ListView experiments = (ListView)form.Controls.Find("listView1", true)[0];
				Assert.Equal("0.5", experiments.Items[0].SubItems[1].Text);
				// Finds Close in the first top-level menu by its caption.
				form.Menu.MenuItems[0].MenuItems.Cast<MenuItem>().First(m => m.Text == "Close").PerformClick();
				Assert.Null(form.Data);
				Assert.Empty(experiments.Items);
			}
		}
	}
}
