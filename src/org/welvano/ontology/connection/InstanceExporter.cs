/*
 * Writes a tab-separated file with a header row and then one row per classified instance of
 * Concept and of every concept reached from it through navigable relations that start at it.
 * initSave opens the writer and dumpConcept recurses through the relations, all calls sharing one
 * visited table. Set FileName and Concept first; if either is null, or any exception occurs,
 * initSave returns false.
 */
using System;
using System.IO;
namespace org.welvano.ontology.connection
{
    public class InstanceExporter
    {
        public String FileName;
        public org.welvano.ontology.model.Concept Concept;

        public bool initSave()
        {
            try
            {
                if (FileName == null) return false;
                if (Concept == null) return false;
                StreamWriter sw = File.CreateText(FileName);
                sw.WriteLine("GOACCESSION\tID\tDB\tEVIDENCE\tDESCRIPTION\tSCORE");
                // The empty table is shared by every recursive call, so each accession is written
                // once, which also ends cycles in the relation graph.
                dumpConcept(Concept, sw, new System.Collections.Hashtable());
                sw.Flush();
                sw.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }
        protected void dumpConcept(org.welvano.ontology.model.Concept cc, StreamWriter swriter, System.Collections.Hashtable visitedTable)
        {
            if (visitedTable.ContainsKey(cc.Acc)) return;
            visitedTable.Add(cc.Acc, null);
            if (cc.Instances != null)
                for (int i = 0; i < cc.Instances.Length; i++)
                {
                    org.welvano.ontology.model.ClassifiedInstance ci = cc.Instances[i];
                    swriter.WriteLine(ci.concept.Acc + "\t" +ci.productInstance.Name + "\t" + ci.productInstance.Database + "\t" + ci.evidence + "\t"+ci.productInstance.Description+"\t"+ci.score);
                }
            // Only relations whose fromConcept is cc are followed, so the walk always moves to
            // each relation's toConcept.
            for (int i = 0; i < cc.Relations.Length; i++)
                if (cc.Relations [i].IsNavigable && cc.Relations [i].fromConcept == cc)
                        dumpConcept(cc.Relations [i].toConcept, swriter, visitedTable);
        }
    }
}
