/*
 * Writes a tab-separated file listing the classified instances reachable from a starting concept.
 * Callers set FileName and Concept, then call initSave, which writes a header row and walks the
 * concept graph depth-first through dumpConcept. The walk shares one writer and one table of
 * visited accessions, so each concept's rows are written at most once even if relations form
 * cycles.
 */
using System;
using org.welvano.ontology.model;
using System.IO;

namespace org.welvano.ontology.connection
{

	/// <summary>
	/// To save tsv file.
	/// </summary>
	public class InstanceExporter
	{
		/// <summary>
		/// Path of the output file; initSave returns false while it is null.
		/// </summary>
		public String FileName;
       
		/// <summary>
		/// The initial Concept to be saved on tsv file.
		///</summary>
		public Concept Concept;
        
		/// <summary>
		/// Opena a new save session.
		/// </summary>
		/// <returns>Retrun true if the file has been successfully created</returns>
		public bool initSave()
		{
            try
            {
                if (FileName == null) return false;
                if (Concept == null) return false;

                // File.CreateText overwrites any existing file at this path.
                StreamWriter swriter = File.CreateText(FileName);
                swriter.WriteLine("GOACCESSION\tID\tDB\tEVIDENCE\tDESCRIPTION\tSCORE");
                
                dumpConcept(Concept, swriter, new System.Collections.Hashtable()); 
            
                swriter.Flush();
                swriter.Close();
                return true;
            }
            catch (Exception e) {
                // Any exception during writing, such as an unwritable path, yields false instead
                // of propagating.
                return false;
            }
		}
        protected void dumpConcept(Concept cc, StreamWriter swriter, System.Collections.Hashtable visitedTable)
        {
            if (visitedTable.ContainsKey(cc.Acc)) return;
            visitedTable.Add(cc.Acc, null);

            if (cc.Instances != null)
            {
                for (int ins = 0; ins < cc.Instances.Length; ins++)
                {                    
                    ClassifiedInstance ci = cc.Instances[ins];
                    // Columns follow the header order written in initSave.
                    swriter.WriteLine(ci.concept.Acc + "\t" + 
                                        ci.productInstance.Name + "\t" + 
                                        ci.productInstance.Database + "\t" +
                                        ci.evidence + "\t" + 
                                        ci.productInstance.Description + "\t" + 
                                        ci.score);
                }
            }
            for (int rel = 0; rel < cc.Relations.Length; rel++)
            {
                // Only outgoing navigable relations are followed; fromConcept is compared by
                // reference, so a relation pointing into cc is not walked back.
                if (cc.Relations[rel].IsNavigable && (object)cc.Relations[rel].fromConcept == (object)cc)
                {
                    dumpConcept(cc.Relations[rel].toConcept, swriter, visitedTable);
                }

            }
        }
	}
}
