/*
 * Reads the first BioAssayData_package element of a MAGE XML document into arrays and identifier
 * tables of bioassay, design-element and quantitation dimensions, then into one BioAssayData
 * record per measured or derived bioassay data node. The constructor works in a fixed order: it
 * parses each kind of dimension and indexes it in bioAssayDimensionMap, featureDimensionMap or
 * quantitationDimensionMap, builds bioAssayMap, and only then calls getAllBioAssayData, whose
 * getBioAssayData resolves every reference through those tables. populateData then adds the
 * external data file's format, name and axis order to each record.
 */
using System;

using System.Xml;
using System.Collections;


namespace com.elvanex.mage
{
internal class MageParser
{
		

		/// <summary>
		/// Holds one entry per referenced assay, not one per dimension element, so all entries of
		/// one dimension share the same id.
		/// </summary>
		public BioAssayDimension[] bd ;	// i may not need these.. as i create a map for them.
		public FeatureDimension[] fd;
		public FeatureDimension[] rd;
		public FeatureDimension[] cd;
		public QuantitationDimension[] qd;


		public Hashtable bioAssayMap ;								// maps a derived bio assay to the ids of its source bioassays
		public Hashtable bioAssayDimensionMap ;						// maps a bioassay dimension to bioassays in the set.
		public Hashtable featureDimensionMap ;						// maps the design element dimension ids to their dimensions
		public Hashtable quantitationDimensionMap ;

		public BioAssayData[] bioAssayData;

		/// <summary>
		/// Parallel to qTypes: the element name at index i is read as the quantitation type at the
		/// same index, so the two arrays must keep the same length and order.
		/// </summary>
		private String[] signalTypes = {
										"SpecializedQuantitationType_ref" ,
										"DerivedSignal_ref" ,
										"MeasuredSignal_ref" ,
										"Error_ref"  ,
										"PValue_ref"  ,
										"ExpectedValue_ref" ,
										"Ratio_ref" ,
										"PresentAbsent_ref" ,
										"Failed_ref"
										  } ;
		private Quantitation.Types [] qTypes = {
												Quantitation.Types.SpecializedQuantitation,
												Quantitation.Types.DerivedSignal,
												Quantitation.Types.MeasuredSignal,
												Quantitation.Types.Error,
												Quantitation.Types.PValue,
												Quantitation.Types.ExpectedValue,
												Quantitation.Types.Ratio,
												Quantitation.Types.PresentAbsent,
												Quantitation.Types.Failed
											  } ;
											  

		public MageParser(XmlDocument d)
		{
			// Only the first package is read; a document without one is rejected before any table
			// is built.
			XmlNodeList n = d.GetElementsByTagName("BioAssayData_package");
			if (n.Count == 0)
				throw new Exception("No bio assay data package present in mage file");
			XmlNode mainData = n[0];
			bd = getBioAssayDimension(mainData);
			// Entries sharing a dimension identifier are grouped in one ArrayList under it; for
			// example dimension D1 referencing assays A and B yields key D1 mapping to the list
			// [entry A, entry B].
			bioAssayDimensionMap = new Hashtable();
			for (int i = 0; i < bd.Length; i++)
			{
				if (!bioAssayDimensionMap.Contains(bd[i].id))
					bioAssayDimensionMap.Add(bd[i].id , new ArrayList());
				((ArrayList)bioAssayDimensionMap[bd[i].id]).Add(bd[i]);
			}



			fd = getFeatureDimension(mainData);
			// Feature, reporter and composite dimensions share this one table, and Hashtable.Add
			// throws on a repeated key, so identifiers must be distinct across all three kinds
			// (and across quantitation dimensions in their own table) or the constructor fails.
			featureDimensionMap = new Hashtable();
			for (int i = 0; i < fd.Length; i++)
			{
				featureDimensionMap.Add( fd[i].id , fd[i] );
			}

			rd = getReporterDimension(mainData);
			for (int i = 0; i < rd.Length; i++)
			{
				featureDimensionMap.Add( rd[i].id , rd[i] );
			}
	
			cd = getCompositeDimension(mainData);
			for (int i = 0; i < cd.Length; i++)
			{
				featureDimensionMap.Add( cd[i].id , cd[i] );
			}

			qd = getQuantitationDimensions(mainData);
			quantitationDimensionMap = new Hashtable();
			for (int i = 0; i < qd.Length; i++)					// all quantitations now have id ...
			{
				quantitationDimensionMap.Add(   qd[i].id , qd[i] );
			}	

			bioAssayMap = getBioAssayMap(mainData);		// maps a derived bio assay to its source bioassays

			// Must run after all the tables are filled, because getBioAssayData looks up every
			// dimension reference in them.
			bioAssayData = getAllBioAssayData(mainData);
		}

	/// <summary>
	/// Fills format, fileName and order from the first BioDataCube of a data node; a node with no
	/// cube leaves the record as it was. A missing DataExternal element or attribute is not caught
	/// here and the exception reaches the caller.
	/// </summary>
	public void populateData(XmlNode bioAssayNode, BioAssayData bad)
	{

		XmlNodeList n2 = bioAssayNode.SelectNodes("BioDataValues_assn/BioDataCube") ;	// not very specific ..
		
		if (n2.Count == 0)			// no data has been recorded for this ...
			return;

		XmlNode n = n2[0];
		try
		{
		  // A missing order attribute makes GetNamedItem return null, and the exception from
		  // reading Value is swallowed so the default below can apply.
		  bad.order = n.Attributes.GetNamedItem("order").Value ;
		}catch (Exception)
		{
			
		}

		XmlNode datacubeRef  = n.SelectSingleNode("DataExternal_assn/DataExternal") ;
		bad.format = datacubeRef.Attributes.GetNamedItem("dataFormat").Value ;
		bad.fileName = datacubeRef.Attributes.GetNamedItem("filenameURI").Value ;

		// Reached when no order was read; the record then defaults to BDQ.
		if (bad.order == null)
			bad.order = "BDQ";
	}
	
	/// <summary>
	/// Builds one record by resolving each identifier the node references through the constructor's
	/// tables, so it can only give complete results once those tables exist.
	/// </summary>
	public BioAssayData getBioAssayData(XmlNode bioAssayNode)
	{
		BioAssayData d = new BioAssayData() ;
		d.id =   bioAssayNode.Attributes.GetNamedItem("identifier").Value;
		
		// get the bio data set tha assignmentns tof this are ...
		XmlNodeList bioAssayDims = bioAssayNode.SelectNodes("BioAssayDimension_assnref/BioAssayDimension_ref");
		ArrayList l = new ArrayList();
		foreach (XmlNode n in bioAssayDims)
		{
			string s = n.Attributes.GetNamedItem("identifier").Value;
			// Each bioassay dimension reference expands to all its per-assay entries; an
			// identifier absent from the table yields a null list, and AddRange then throws
			// ArgumentNullException.
			l.AddRange( (ArrayList)bioAssayDimensionMap[s] );
		}
		d.bioassays = new BioAssayDimension[l.Count] ;
		Array.Copy(l.ToArray() , 0 , d.bioassays , 0 , d.bioassays.Length);

		// get the feature dimensions ...	both composite and reporter ?
		bioAssayDims = bioAssayNode.SelectNodes("DesignElementDimension_assnref/FeatureDimension_ref");
		// Design elements are gathered feature refs first, then composite, then reporter, whatever
		// their order in the document.
		l = new ArrayList();
		foreach ( XmlNode n in bioAssayDims)
		{
			string s = n.Attributes.GetNamedItem("identifier").Value;
			// An unknown identifier adds a null element here rather than failing.
			l.Add( featureDimensionMap[s] );
		}

		bioAssayDims = bioAssayNode.SelectNodes("DesignElementDimension_assnref/CompositeSequenceDimension_ref");
		foreach ( XmlNode n in bioAssayDims)
		{
			string s = n.Attributes.GetNamedItem("identifier").Value;
			l.Add( featureDimensionMap[s] );
		}

		bioAssayDims = bioAssayNode.SelectNodes("DesignElementDimension_assnref/ReporterDimension_ref");
		foreach ( XmlNode n in bioAssayDims)
		{
			string s = n.Attributes.GetNamedItem("identifier").Value;
			l.Add( featureDimensionMap[s] );
		}

		d.designelements = new FeatureDimension[l.Count] ;
		Array.Copy(l.ToArray() , 0 , d.designelements , 0 , d.designelements.Length);

		// the quantitation dimensions ... we only care about some of them .. those with signals ...

		bioAssayDims = bioAssayNode.SelectNodes("QuantitationTypeDimension_assnref/QuantitationTypeDimension_ref");
		l = new ArrayList();
		// iterates over the quantitation..	dimensions which are references here remove from the bioassayData
		foreach (XmlNode n in bioAssayDims)
		{
			string s = n.Attributes.GetNamedItem("identifier").Value;
			// Unknown identifiers again add null; each stored dimension keeps every parsed
			// quantitation, with scalarDimensions marking the signal-like ones.
			l.Add( quantitationDimensionMap[s] );
		}
		d.quantitations = new QuantitationDimension[l.Count];
		Array.Copy(l.ToArray(), 0 , d.quantitations , 0, d.quantitations.Length);

		populateData(bioAssayNode, d);		// populate the data for this bio assay ..

		return d;
	}
	
	public BioAssayData[] getAllBioAssayData(XmlNode mainData)
	{
		// Measured records come first in the result and derived ones after, each flagged through
		// isDervied.
		XmlNodeList bad = mainData.SelectNodes("BioAssayData_assnlist/MeasuredBioAssayData");
		ArrayList l = new ArrayList();
		foreach (XmlNode n in bad)
		{
			BioAssayData d = getBioAssayData(n);
			d.isDervied = false;
			l.Add(d);
		}

		bad = mainData.SelectNodes("BioAssayData_assnlist/DerivedBioAssayData");
		foreach (XmlNode n in bad)
		{
			BioAssayData d = getBioAssayData(n);
			d.isDervied = true;
			l.Add(d);
		}
		BioAssayData[] all = new BioAssayData[l.Count];
		Array.Copy( l.ToArray() , 0, all , 0 , all.Length) ;

		return all ;
	}
	
	/*
	 * Returns a map of derived bioassay ids to the ids of their source measured bioassays.
	 */
	public Hashtable getBioAssayMap(XmlNode mainData)
	{
		// Only maps with exactly one derived target are recorded; the rest are reported on the
		// console and skipped. A derived identifier that is the target of two maps makes
		// Hashtable.Add throw.
		XmlNodeList nl = mainData.SelectNodes("BioAssayMap_assnlist/BioAssayMap");

		Hashtable h = new Hashtable() ;

		foreach (XmlNode n in nl)
		{
			XmlNodeList derBio = n.SelectNodes("BioAssayMapTarget_assnref/DerivedBioAssay_ref");
			if (derBio.Count==1)
			{
				XmlNode m = derBio[0].Attributes.GetNamedItem("identifier");
				XmlNodeList bioAssayList = n.SelectNodes("SourceBioAssays_assnreflist/MeasuredBioAssay_ref");
				h.Add(m.Value, new ArrayList());		// we always have to add this since if a derived bio assay is merely a subset of a measured bio assay
				// a correpsonding source might not be present..
				foreach (XmlNode k in bioAssayList)
				{
					XmlNode ff = k.Attributes.GetNamedItem("identifier");
					((ArrayList)h[m.Value]).Add(ff.Value);
				}
			}else
			{
				Console.WriteLine("BioAssayMap has muliple or zero targets");
			}
		}

		return h;
	}

	/*
	 * The bio assay dimension must be present it extends package.
	 */
	public BioAssayDimension[] getBioAssayDimension(XmlNode mainData)
	{
		XmlNodeList baseAssays = mainData.SelectNodes("BioAssayDimension_assnlist/BioAssayDimension");
		ArrayList l = new ArrayList();
		
		foreach (XmlNode n in baseAssays)
		{
			// The identifier is found by scanning attributes by name, so a dimension without one
			// keeps the empty initial id.
			string id = "";
			XmlAttributeCollection a = n.Attributes;
			for (int j = 0; j < a.Count ; j++)
			{
				if (a[j].Name.Equals("identifier"))
					id = a[j].Value;
			}

			XmlNodeList measuredBioAssays = n.SelectNodes("BioAssays_assnreflist/MeasuredBioAssay_ref") ;
			XmlNodeList derivedBioAssays = n.SelectNodes("BioAssays_assnreflist/DerivedBioAssay_ref") ;


			// Each measured reference becomes one entry, then each derived one, all carrying the
			// enclosing dimension's id; a dimension with measured refs A and B and derived ref C
			// yields three entries flagged false, false, true.
			foreach (XmlNode m in measuredBioAssays)
			{
				XmlAttributeCollection b = m.Attributes;
				for (int j = 0; j < b.Count; j++)
				{
					if (b[j].Name.Equals("identifier"))
					{
						BioAssayDimension _b = new BioAssayDimension() ;
						_b.id  =  id ;
						_b.assayref = b[j].Value;
						_b.isDerived = false;
						l.Add(_b);
					}
				}
			}

			foreach (XmlNode m in derivedBioAssays)
			{
				XmlAttributeCollection b = m.Attributes;
				for (int j = 0; j < b.Count; j++)
				{
					if (b[j].Name.Equals("identifier"))
					{
						BioAssayDimension _b = new BioAssayDimension() ;
						_b.id = id ;
						_b.assayref = b[j].Value;
						_b.isDerived = true;
						l.Add(_b);
					}
				}
			}

		}

		BioAssayDimension [] dd = new BioAssayDimension[l.Count];
		Array.Copy(l.ToArray() , 0 , dd , 0 , dd.Length);

		return dd ;
	}

	

	/*
	 *  Get the feature dimension do we need to link this between the multiple ones ... later on ..
	 */

	public FeatureDimension[] getFeatureDimension(XmlNode mainData)
	{
		XmlNodeList fd = mainData.SelectNodes("DesignElementDimension_assnlist/FeatureDimension");
		ArrayList resArr = new ArrayList();

		foreach (XmlNode n in fd)
		{
			XmlNode id = n.Attributes.GetNamedItem("identifier");
			XmlNodeList ref_nl = n.SelectNodes("ContainedFeatures_assnreflist/Feature_ref");
			FeatureDimension d = new FeatureDimension();
			d.id = id.Value;
			d.FeatureType = FeatureDimension.Types.Feature;
			ArrayList cols = new ArrayList();

			foreach ( XmlNode refN in ref_nl)
			{
				XmlNode rid = refN.Attributes.GetNamedItem("identifier");
				ContainedFeature feat = new ContainedFeature() ;
				feat.id = rid.Value;
				cols.Add(feat);
			}

			// The features array is assigned only when at least one reference was found; otherwise
			// it is left unset.
			if (cols.Count!=0)
			{
				d.features = new ContainedFeature[cols.Count];
				Array.Copy( cols.ToArray() , 0 , d.features , 0 , d.features.Length);
			}

			resArr.Add( d );
		}

		FeatureDimension [] ret = new FeatureDimension[resArr.Count];
		Array.Copy( resArr.ToArray() , 0 , ret , 0 , ret.Length );
		return ret ;
	}

	public FeatureDimension[] getReporterDimension(XmlNode mainData)
	{
		// Same shape as getFeatureDimension, but reads ReporterDimension elements with their
		// Reporter_ref children and tags them Reporter.
		XmlNodeList fd = mainData.SelectNodes("DesignElementDimension_assnlist/ReporterDimension");
		ArrayList resArr = new ArrayList();

		foreach (XmlNode n in fd)
		{
			XmlNode id = n.Attributes.GetNamedItem("identifier");
			XmlNodeList ref_nl = n.SelectNodes("Reporters_assnreflist/Reporter_ref");
			FeatureDimension d = new FeatureDimension();
			d.id = id.Value;
			d.FeatureType = FeatureDimension.Types.Reporter;
			ArrayList cols = new ArrayList();

			foreach ( XmlNode refN in ref_nl)
			{
				XmlNode rid = refN.Attributes.GetNamedItem("identifier");
				ContainedFeature feat = new ContainedFeature() ;
				feat.id = rid.Value;
				cols.Add(feat);
			}

			if (cols.Count!=0)
			{
				d.features = new ContainedFeature[cols.Count];
				Array.Copy( cols.ToArray() , 0 , d.features , 0 , d.features.Length);
			}


			resArr.Add( d );
		}

		FeatureDimension [] ret = new FeatureDimension[resArr.Count];
		Array.Copy( resArr.ToArray() , 0 , ret , 0 , ret.Length );
		return ret ;
	}

	
	public FeatureDimension[] getCompositeDimension(XmlNode mainData)
	{
		// Composite sequence dimensions, read the same way and tagged Composite.
		XmlNodeList fd = mainData.SelectNodes("DesignElementDimension_assnlist/CompositeSequenceDimension");
		ArrayList resArr = new ArrayList();



		foreach (XmlNode n in fd)
		{
			XmlNode id = n.Attributes.GetNamedItem("identifier");
			XmlNodeList ref_nl = n.SelectNodes("CompositeSequences_assnreflist/CompositeSequence_ref");
			FeatureDimension d = new FeatureDimension();
			d.id = id.Value;
			d.FeatureType = FeatureDimension.Types.Composite;
			ArrayList cols = new ArrayList();

			foreach ( XmlNode refN in ref_nl)
			{
				XmlNode rid = refN.Attributes.GetNamedItem("identifier");
				ContainedFeature feat = new ContainedFeature() ;
				feat.id = rid.Value;
				cols.Add(feat);
			}

			if (cols.Count!=0)
			{
				d.features = new ContainedFeature[cols.Count];
				Array.Copy( cols.ToArray() , 0 , d.features , 0 , d.features.Length);
			}

			resArr.Add( d );
		}

		FeatureDimension [] ret = new FeatureDimension[resArr.Count];
		Array.Copy( resArr.ToArray() , 0 , ret , 0 , ret.Length );
		return ret ;
	}

	protected ArrayList getSignalTypes(XmlNode inode)
	{
		// returns all the signals of possible quantitations types

		XmlNodeList qTypesList = inode.SelectNodes("QuantitationTypes_assnreflist");
		ArrayList list = new ArrayList();
		foreach (XmlNode d in qTypesList)
		{
			foreach (XmlNode c in d.ChildNodes)
			{
				int qType = -1;
				for (int i = 0; i < signalTypes.Length ; i++)
				{
					if (c.Name.Equals( signalTypes[i] ) ) 
					{
						qType = i ;
						// Setting i past the end stops the search at the first match.
						i = signalTypes.Length ;
					}
				}

				if (qType == -1)		// doesnt match any known ones..
					continue ;

				Quantitation q = new Quantitation() ;	// we now add a quantitation to the list since it represents some kind of actual valid quantitation
				XmlNode id = c.Attributes.GetNamedItem("identifier") ;
				q.id = id.Value;
				// For example a child named Ratio_ref matches index 6 and receives
				// Quantitation.Types.Ratio.
				q.type = qTypes[qType];
				list.Add(q);

	
			}
		}
		return list;
	}


	public QuantitationDimension[] getQuantitationDimensions(XmlNode mainData)
	{
		XmlNodeList q = mainData.SelectNodes("QuantitationTypeDimension_assnlist/QuantitationTypeDimension");
		ArrayList qDims = new ArrayList();
		
		foreach (XmlNode n in q)
		{
			QuantitationDimension dim = new QuantitationDimension();
			XmlNode id = n.Attributes.GetNamedItem("identifier");
			dim.id = id.Value;
			// get all the signals that we have tat have values that we can use, compromise the code .

			ArrayList quantlist = new ArrayList();
			quantlist.AddRange( getSignalTypes(n));
			Quantitation [] qa = new Quantitation[quantlist.Count];
			Array.Copy(quantlist.ToArray(), 0 , qa, 0 , qa.Length);
			dim.quantitations = qa;		// created ..
			ArrayList tmp = new ArrayList() ;
			// scalarDimensions holds indices into dim.quantitations, not types: for quantitations
			// [MeasuredSignal, PValue, Error] it becomes [0, 2]. SpecializedQuantitation, PValue,
			// PresentAbsent and Failed are never listed.
			for (int i = 0; i < dim.quantitations.Length; i++)		// finding the scalar)dimensos.. are teh ones we would be intersted in ...
				if ( (dim.quantitations[i].type == Quantitation.Types.DerivedSignal ) ||
					 (dim.quantitations[i].type == Quantitation.Types.Error ) ||
					 (dim.quantitations[i].type == Quantitation.Types.ExpectedValue ) ||
					 (dim.quantitations[i].type == Quantitation.Types.MeasuredSignal ) ||
					 (dim.quantitations[i].type ==Quantitation.Types.Ratio ))
					 		tmp.Add(i);

			dim.scalarDimensions = new int[tmp.Count];
			// Array.Copy unboxes the ints collected in tmp into the int array.
			Array.Copy( tmp.ToArray() , 0, dim.scalarDimensions , 0 , dim.scalarDimensions.Length );
			qDims.Add( dim );
		}
		QuantitationDimension[] qd = new QuantitationDimension[qDims.Count];
		Array.Copy(qDims.ToArray() , 0 , qd , 0 , qd.Length);

		return qd ;
	}

	/// <summary>
	/// Has the signature of a System.Xml.Schema.ValidationEventHandler and only writes the event's
	/// severity and message to the console.
	/// </summary>
	public static void abc(Object s , System.Xml.Schema.ValidationEventArgs a)
	{
		Console.WriteLine("Severity:{0}" , a.Severity);
		Console.WriteLine("Message:{0}" , a.Message);
	}

	
}//end MageParser
}
