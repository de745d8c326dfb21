/*
 * Reads small GEO and MAGE-ML files from data/geo: a GDS data set through GEODataSetConnection, a
 * GSE family file through GEOParser, and MAGE bioassay data through MageParser and MageReader. The
 * connection and MageReader both return one Hashtable per chosen library, keyed by gene id.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using com.elvanex.connection;
using com.elvanex.geo;
using com.elvanex.mage;
using Xunit;

namespace GeneExpression.Tests
{
	public class GeoMageTests
	{
		static string data(string f)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "geo", f);
		}

		[Fact]
		public void GeoDataSetGivesValuesPerGeneAndSample()
		{
			GEODataSetConnection c = new GEODataSetConnection();
			c.fileName = data("GDS_tiny.soft");
			string[] libs = c.retrieveLibraryNames();
			Assert.Equal(4, libs.Length);
			Hashtable unique = new Hashtable();
			// unique gathers the distinct gene ids of both chosen libraries, five here.
			Hashtable[] values = c.retrieve(new string[] { libs[1], libs[2] }, unique);
			Assert.Equal(5, unique.Count);
			Assert.Equal(14877.5, values[0]["1002_at"]);
			Assert.Equal(5120.9, values[1]["1003_at"]);
		}

		[Fact]
		public void GeoSampleReadsNegativeValuesAndTextAsNaN()
		{
			GEOParser p = new GEOParser(data("GSE_family_tiny.soft"), true);
			GEOSample s = Array.Find(p.Samples, x => x.Id == "GSM101");
			Assert.Equal(3, s.RowNames.Length);
			Assert.Equal(-22.1, s.data[0, 2]);
			// The call column is no number, so it reads as NaN, not 0.
			Assert.True(double.IsNaN(s.data[1, 0]));
			Assert.Equal("ALB", p.Platforms[0].Data[1, 2]);
		}

		[Fact]
		public void MageBioassayDataLoadsPerAssayAndQuantitation()
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(data("mage_tiny.xml"));
			// Type.GetType gives null if the type isn't in the GeneExpression assembly, and
			// CreateInstance then throws.
			object parser = Activator.CreateInstance(Type.GetType("com.elvanex.mage.MageParser, GeneExpression"), doc);
			BioAssayData[] bad = (BioAssayData[])parser.GetType().GetField("bioAssayData").GetValue(parser);
			MageReader r = new MageReader(bad, Path.GetDirectoryName(data("mage_tiny.xml")), null);
			// A library name joins a bioassay and a quantitation type, separated by a space.
			Hashtable[] values = r.retrieve(new string[] { "MBA:brain1 QT:signal" }, new Hashtable());
			// Gene keys keep their R: prefix.
			Assert.Equal(120.3, values[0]["R:1002_at"]);
			Assert.Equal(3, values[0].Count);
		}
	}
}
