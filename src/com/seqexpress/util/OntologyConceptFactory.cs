/*
 * Loads ontology concepts from OBO files through OBOReader and flattens the concepts of every
 * returned entry into one array. getOntologies reads a single file without a cache file and turns
 * any exception into null. getDefaultOntologies reads each default data file together with its
 * cache file under the start directory and lets exceptions through.
 */
namespace com.seqexpress.util
{
    using System;
    using System.Collections;
    using org.welvano.ontology.model;
    using org.welvano.ontology.connection;
    public class OntologyConceptFactory
    {
        public OntologyConceptFactory()
        {

        }

        public static org.welvano.ontology.model.Concept[] getOntologies(String filename)
        {
            try
            {
                ArrayList a = new ArrayList();
                ConceptMetaInformation[] cc = OBOReader.loadFromFile(filename, null);
                if (cc != null)
                    for (int i = 0; i < cc.Length; i++)
                        a.Add(cc[i].Concept);
                org.welvano.ontology.model.Concept[] cpts = new org.welvano.ontology.model.Concept[a.Count];
                Array.Copy(a.ToArray(), 0, cpts, 0, cpts.Length);
                return cpts;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static org.welvano.ontology.model.Concept[] getDefaultOntologies()
        {
            ArrayList a = new ArrayList();
            for (int i = 0; i < SeqExpressDefaults.DefaultOntologyDataFile.Length; i++)
            {
                // Data and cache files are paired by index, so the cache file list must be at
                // least as long as the data file list; a null result from a file is skipped.
                ConceptMetaInformation[] cc = OBOReader.loadFromFile(SeqExpressDefaults.StartDirectory + "\\"+ SeqExpressDefaults.DefaultOntologyDataFile[i], SeqExpressDefaults.StartDirectory + "\\" +SeqExpressDefaults.DefaultOntologyCacheFile[i]);
                if (cc != null)
                    for (int j = 0; j < cc.Length; j++)
                        a.Add(cc[j].Concept);
            }
            org.welvano.ontology.model.Concept[] cpts = new org.welvano.ontology.model.Concept[a.Count];
            Array.Copy(a.ToArray(), 0, cpts, 0, cpts.Length);
            return cpts;
        }
    }
}
