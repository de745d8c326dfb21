/*
 * Writes a concept hierarchy as an OBO-format text file: a fixed header, one [Term] stanza per
 * concept reached downward from Concept, and a closing part_of [Typedef] stanza. Set FileName and
 * Concept before calling initSave, which returns false if either is null or if any exception is
 * thrown.
 */
using System;
using System.IO;
using System.Collections;

namespace org.welvano.ontology.connection {
	public class OBOExporter {
		public String FileName;
        public org.welvano.ontology.model.Concept Concept;
		public OBOExporter() {							
		}
		public bool initSave() {
			try {												
				if (FileName == null)
					return false;
                if (Concept == null)
					return false;
				// CreateText overwrites any existing file at FileName.
				StreamWriter swriter = System.IO.File.CreateText(FileName);
                swriter.WriteLine("format-version: 1.0");
                swriter.WriteLine("date: " + DateTime.Now.ToLongDateString());
                swriter.WriteLine("saved-by: noidea");
                swriter.WriteLine("auto-generated-by: SeqExplorer 1.0");
                swriter.WriteLine("default-namespace: gene_ontology");
                // One visited table serves the whole dump and is keyed by Acc, so a concept
                // reached from several parents is written only once.
                dumpConcept(Concept, swriter, new Hashtable());
                swriter.WriteLine("[Typedef]");
                swriter.WriteLine("id: part_of");
                swriter.WriteLine("name: Part of");
                swriter.Flush();
				swriter.Close();
				return true;
			} catch (Exception) {
				return false;
			}
		}
        /// <summary>
        /// Writes the stanza for cc, then recurses into each navigable child (a relation whose
        /// fromConcept is cc), so stanzas appear depth first in relation-array order.
        /// </summary>
        protected void dumpConcept(org.welvano.ontology.model.Concept cc, StreamWriter swriter, Hashtable visitedTable) {
            if (visitedTable.ContainsKey(cc.Acc))
                return;
            visitedTable.Add(cc.Acc, null);
            swriter.Write(Environment.NewLine);
            swriter.WriteLine("[Term]");
            swriter.WriteLine("id: " + cc.Acc);
            swriter.WriteLine("name: " + cc.Name);
            // Every term gets the root Concept's name as its namespace.
            swriter.WriteLine("namespace: " + Concept.Name);
            swriter.WriteLine("def: " + cc.Definition);
            // The root gets no parent lines. Other terms list each navigable relation that points
            // into them, as is_a for a generalisation type or as the relation name followed by the
            // parent's Acc.
            if (cc != Concept) {
                for (int i = 0; i < cc.Relations.Length; i++) {
                    if (!cc.Relations[i].IsNavigable)
                        continue;
                    if (cc.Relations[i].toConcept != cc)
                        continue;
                    if (cc.Relations[i].RelationType.isGeneralisation()) 
                        swriter.WriteLine("is_a: " + cc.Relations[i].fromConcept.Acc);
                    else
                        swriter.WriteLine(cc.Relations[i].RelationType.RelationName + cc.Relations[i].fromConcept.Acc);
                }
            }
            for (int i = 0; i < cc.Relations.Length; i++) {
                if (!cc.Relations[i].IsNavigable)
                    continue;
                if (cc.Relations[i].fromConcept != cc)
                    continue;
                dumpConcept(cc.Relations[i].toConcept, swriter, visitedTable);
            }
            swriter.Write(Environment.NewLine);            
        }
	}
}
