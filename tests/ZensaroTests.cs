/*
 * Builds a tiny text CDF and two binary CHP files in a shared temp directory, then opens them
 * through DalrizoConnection. The first test checks the library names and the per-file signals
 * keyed by the CDF's probe set names. It also checks that the form lists one item per library. The
 * second test checks that a plain text file passed as a CHP raises an IOException with the
 * reader's message.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using com.elvanex.app;
using com.elvanex.connection;
using Xunit;

namespace GeneExpression.Tests
{
	public class ZensaroTests
	{
		/// <summary>
		/// Created once when the class is first used; each test rewrites its files here, so reruns
		/// overwrite them rather than adding new ones.
		/// </summary>
		static readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "zensaro-tests")).FullName;
		static readonly string[] probeSets = { "p1_at", "p2_at", "p3_at", "p4_at" };

		// A text CDF (CRLF lines) with a QC section and the four probe sets as units.
		static string writeCdf()
		{
			StringBuilder s = new StringBuilder("[CDF]\r\nVersion=GC3.0\r\n\r\n[Chip]\r\nName=Tiny\r\nNumberOfUnits=4\r\nNumQCUnits=1\r\n\r\n[QC1]\r\nType=0\r\n");
			for (int i = 0; i < probeSets.Length; i++)
				s.AppendFormat("\r\n[Unit{0}]\r\nName=NONE\r\nUnitType=3\r\nNumberBlocks=1\r\n\r\n[Unit{0}_Block1]\r\nName={1}\r\nBlockNumber=1\r\n", i + 1, probeSets[i]);
			string f = Path.Combine(dir, "Tiny.CDF");
			File.WriteAllText(f, s.ToString());
			return f;
		}

		// An XDA expression CHP: header, then one record per probe set (13 bytes absolute, 32 comparison).
		static string writeChp(string name, float[] signals, bool comparison)
		{
			string f = Path.Combine(dir, name + ".CHP");
			using (BinaryWriter w = new BinaryWriter(File.Create(f)))
			{
				w.Write(65); w.Write(2); w.Write((ushort)2); w.Write((ushort)2); w.Write(signals.Length); w.Write(0); w.Write(0);
				foreach (string s in new[] { "prog", "a.CEL", "Tiny", "Alg", "5.0", "Alpha1", "0.04" })
				{
					if (s == "Alpha1") w.Write(1);
					w.Write(s.Length); w.Write(Encoding.ASCII.GetBytes(s));
				}
				w.Write(0); w.Write(1); w.Write(100f); w.Write(1f); w.Write(2f); w.Write(3f);
				// Record size follows the flag: 13 = 1+4+4+2+2 bytes written per signal, and 32
				// adds the 19 zero bytes written below.
				w.Write((byte)(comparison ? 1 : 0)); w.Write(comparison ? 32 : 13);
				foreach (float v in signals)
				{
					w.Write((byte)0); w.Write(0.01f); w.Write(v); w.Write((ushort)11); w.Write((ushort)11);
					if (comparison) w.Write(new byte[19]);
				}
			}
			return f;
		}

		[Fact]
		public void ChpSignalsLoadKeyedByCdfProbeSets()
		{
			DalrizoConnection c = new DalrizoConnection(new[] { writeChp("T1", new[] { 1f, 2.5f, 3f, 4f }, false),
				writeChp("T2", new[] { 10f, 20f, 30f, 40.25f }, true) }, writeCdf(), null, true);
			string[] names = c.retrieveLibraryNames();
			Assert.Equal(new[] { "T1", "T2" }, names);
			Hashtable unique = new Hashtable();
			Hashtable[] values = c.retrieve(names, unique);
			Assert.Equal(4, unique.Count);
			// 2.5 and 40.25 are exact in float, so the stored doubles compare equal without any
			// tolerance.
			Assert.Equal(2.5, values[0]["p2_at"]);
			Assert.Equal(40.25, values[1]["p4_at"]);
			using (MainSeqExpressForm form = new MainSeqExpressForm())
			{
				form.loadConnection(c);
				Assert.Equal(2, ((ListView)form.Controls.Find("listView1", true)[0]).Items.Count);
			}
		}

		[Fact]
		public void NotAChpFileGivesTheReadersError()
		{
			string f = Path.Combine(dir, "notes.CHP");
			File.WriteAllText(f, "not a result file");
			IOException e = Assert.Throws<IOException>(() => new DalrizoConnection(new[] { f }, writeCdf(), null, true));
			Assert.Equal("The file " + f + " is not an XDA CHP file.", e.Message);
		}
	}
}
