/*
 * Reads a tab-separated file that links protein accessions to GO terms and attaches the results to
 * the Concept objects in MetaInformation. Callers set FileName, NoColumns, MetaInformation and the
 * column indexes, then call init, which returns false and sets ErrorMessage on failure. Each
 * accepted line gives a ClassifiedInstance tied to a Concept and to a ProductInstance shared by
 * all lines with the same accession and name. After reading, each product gets one instance per
 * distinct concept, and each concept gets all of its instances in file order.
 */
using System;
using System.Collections;
using org.welvano.ontology;
using System.IO;
using org.welvano.ontology.connection;


using org.welvano.ontology.model;

namespace org.welvano.ontology.connection
{
	public class GOInstanceReader
	{
		public  string ErrorMessage;
		public  string FileName;
		
		public Hashtable IdToProteinInstance;
		
		public ConceptMetaInformation MetaInformation;

		/// <summary>
		/// A line is used only when its tab-separated field count equals NoColumns. Column indexes
		/// of -1 mean the column is absent; the accession and GO term columns are required.
		/// </summary>
		public int NoColumns=0;
		public int DatabaseNameColumn=-1;
		public int DatabaseIdColumn=-1;
		public int GoIdColumn=-1;
		public int DescriptionColumn=-1;
		public int EvidenceColumn=-1;
		public int ScoreColumn=-1;
		
		
		
		public GOInstanceReader()
		{
		}
		
		public bool init()
		{
			try
			{
				if (!File.Exists(FileName))
				{
					ErrorMessage="No such file";
					return false;
				}
		
		
		
		
		
				if (DatabaseIdColumn==-1)
				{
					ErrorMessage="No protein accession column";
					return false;
				}

				if (GoIdColumn==-1)
				{
					ErrorMessage="No GO term column";
					return false;
				}

		
				
				StreamReader reader  = new StreamReader(FileName);
		
				bool read=true;
				
				int lineCount=0;
				
				ArrayList  parsedInstances=new ArrayList();
				ArrayList  addInstances=new ArrayList();

				Hashtable productInstancesHash=new Hashtable();
				
				Hashtable conceptInstances=new Hashtable();
				
				// Cleared on every call, so proteins from an earlier file are not reused.
				if (IdToProteinInstance==null) IdToProteinInstance=new Hashtable();
				else
					IdToProteinInstance.Clear();
					
				
				Hashtable mpiToList=new Hashtable();
				
				while (read)
				{
					string line=reader.ReadLine();
					// Counted before the blank-line check, so reported line numbers match the
					// file.
					lineCount++;
					if (line==null) read=false;
					else
					{
				
						if (line.Length==0) continue;
			
						string [] parts=line.Split('\t');
						
						if (parts.Length==NoColumns)
						{
			
							string protein=parts[this.DatabaseIdColumn];
							string category=parts[this.GoIdColumn];
							// Adds the prefix when it is missing, so "1234567" becomes
							// "GO:1234567"; "go:1234567" is left as it is because the test ignores
							// case.
							if (!category.ToUpper().StartsWith("GO:")) category="GO:"+category;
							string proteinName=null;
							if (this.DatabaseNameColumn!=-1)
								proteinName=parts[this.DatabaseNameColumn];
							
							// Lines whose term is not found in MetaInformation are skipped without
							// a message.
							Concept c=this.MetaInformation.getConceptByAcc(category); 
							
							if (c!=null)
							{
								ClassifiedInstance cci=new ClassifiedInstance();
					
								if (this.EvidenceColumn!=-1)
									cci.evidence=parts[this.EvidenceColumn];
								
								if (this.ScoreColumn!=-1)
								{
									try
									{
										// A score that fails to parse is reported on the console;
										// the line is still used, without a score.
										cci.score=double.Parse(parts[this.ScoreColumn]);
									}
									catch (Exception ed0)
									{
										System.Console.WriteLine("File format error at line "+lineCount+" column "+this.ScoreColumn);
									}
								}
								
								

			
								
								
								cci.concept=c;
								
								if (!conceptInstances.ContainsKey(c))
									conceptInstances.Add(c,new ArrayList());
								
								((ArrayList) conceptInstances[c]).Add(cci);
								
								
								// The key joins accession and name, for example "P1/abc"; with no
								// name column the name is null and the key is "P1/". The same
								// accession with two different names gives two products.
								string proteinKey=parts[this.DatabaseIdColumn]+"/"+proteinName;
								ProductInstance pri=null;
								if (IdToProteinInstance.ContainsKey(proteinKey))
								{
									pri=(org.welvano.ontology.model.ProductInstance) IdToProteinInstance[proteinKey];
								}
								else
								{
									pri=new org.welvano.ontology.model.ProductInstance();
									pri.Name=proteinName;
									// Name, description and database come from the first line seen
									// for this key.
									if (this.DescriptionColumn!=-1)
										pri.Description=parts[this.DescriptionColumn];
									pri.Database=parts[this.DatabaseIdColumn];
									
									IdToProteinInstance.Add(proteinKey,pri);
									productInstancesHash.Add(pri,new Hashtable());
								}
								
								cci.productInstance=pri;
								
								Hashtable hhc=(Hashtable) productInstancesHash[pri];
								
								
								
								// Only the first instance per product and concept goes into the
								// product's table. Later duplicates still go into
								// conceptInstances, so a concept can list a product more than once
								// while the product lists the concept once.
								if (!hhc.ContainsKey(cci.concept)) 
									hhc.Add(cci.concept,cci);   
							}
						}
						else
						{
							System.Console.WriteLine("File format error at line "+lineCount);
									
						}
					}
					
				}
				reader.Close();

				foreach (ProductInstance plist in productInstancesHash.Keys)
				{
					Hashtable chash=(Hashtable) productInstancesHash[plist];
					
					plist.classifiedInstances=
						new ClassifiedInstance[chash.Keys.Count];

					int cc=0;
					// Hashtable key order is not defined, so classifiedInstances has no set order.
					foreach (object obj in chash.Keys)
					{
						Concept e=(Concept) obj;
						plist.classifiedInstances[cc++]=(ClassifiedInstance) chash[e];
					}
				}

				foreach (object obj in conceptInstances.Keys)
				{
					Concept c=(Concept) obj;					
					ArrayList cl=(ArrayList) conceptInstances[c];
					
					// Replaces each matched concept's Instances; concepts without lines in this
					// file keep their earlier Instances.
					c.Instances=new ClassifiedInstance[cl.Count];
					Array.Copy(cl.ToArray(),0,c.Instances,0,c.Instances.Length);
				}
			
				return true;
			}
			catch (Exception e)
			{
				// Any exception, including a read error or an index past a line's end, ends the
				// call with the exception text in ErrorMessage.
				ErrorMessage=e.ToString();
				return false;
			}
		}

		private class ParsedInstance
		{
			public string goId="";
			public string databasename="";
			public string id="";
			public string description="";
			public string evidence="";
			public double score=0;
		}
		
	}
}
