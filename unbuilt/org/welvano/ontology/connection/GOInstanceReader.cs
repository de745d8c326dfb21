/*
 * Loads annotation rows from a tab-separated file into the ontology model. Callers set FileName,
 * MetaInformation, NoColumns and the column indexes, then call init. Each row with exactly
 * NoColumns fields whose GO term MetaInformation resolves becomes a ClassifiedInstance, tied to a
 * ProductInstance keyed by its id and name columns. After reading, each product's
 * classifiedInstances array and each listed concept's Instances array are replaced. A missing
 * file, a missing required column or an exception gives false with ErrorMessage set, while bad
 * rows are only written to the console.
 */
using System;
using System.Collections;
namespace  org.welvano.ontology.connection
{
    public class GOInstanceReader
    {
        public String ErrorMessage;

        public String FileName;

        /// <summary>
        /// Each data row must have exactly this many fields; Split yields at least one field, so
        /// the default 0 rejects every non-empty line.
        /// </summary>
        public int NoColumns = 0;
        /// <summary>
        /// -1 means the column is absent; only DatabaseIdColumn and GoIdColumn are required by
        /// init.
        /// </summary>
        public int DatabaseNameColumn = -1;
        public int DatabaseIdColumn = -1;
        public int GoIdColumn = -1;
        public int DescriptionColumn = -1;
        public int EvidenceColumn = -1;
        public int ScoreColumn = -1;

        /// <summary>
        /// Keyed by the id column, "/", and the name column; reused across calls but cleared at the
        /// start of each init.
        /// </summary>
        public Hashtable IdToProteinInstance;

        /// <summary>
        /// Must be set before init; rows whose term it cannot resolve are dropped without a
        /// message.
        /// </summary>
        public org.welvano.ontology.model.ConceptMetaInformation MetaInformation;

        public bool init()
        {
            try
            {
                if (!System.IO.File.Exists(FileName))
                {
                    ErrorMessage = "No such file";
                    return false;
                }
                if (DatabaseIdColumn == -1)
                {
                    ErrorMessage = "No protein accession column";
                    return false;
                }
                if (GoIdColumn == -1)
                {
                    ErrorMessage = "No GO term column";
                    return false;
                }
                System.IO.StreamReader sr = new System.IO.StreamReader(FileName);
                bool eof = true;
                int lineNo = 0;
                Hashtable conceptToClassifiedInstances = new Hashtable();
                if (IdToProteinInstance == null)
                    IdToProteinInstance = new Hashtable();
                else
                    IdToProteinInstance.Clear();
                Hashtable proteinToClassifiedInstanceAcc = new Hashtable();
                // The loop runs while eof is true, and eof turns false when ReadLine returns null.
                while (eof)
                {
                    String rowStr = sr.ReadLine();
                    // Counted before the blank-line skip, so messages give physical line numbers
                    // starting at 1.
                    lineNo++;
                    if (rowStr == null)
                        eof = false;
                    else
                    {
                        if (rowStr.Length == 0)
                        {
                            continue;
                        }
                        String[] datarow = rowStr.Split('\t');
                        if (datarow.Length == NoColumns)
                        {
                            String id = datarow[DatabaseIdColumn];
                            String goId = datarow[GoIdColumn];
                            // The test ignores case but the value is kept as read: "1234" becomes
                            // "GO:1234", while "go:1234" stays as it is.
                            if (! goId.ToUpper().StartsWith("GO:"))
                                goId = "GO:" + goId;
                            // The DatabaseNameColumn value becomes the product Name. With that
                            // column absent it stays null, and the product key ends in "/".
                            String description = null;
                            if (DatabaseNameColumn != -1)
                                description = datarow[DatabaseNameColumn];
                            org.welvano.ontology.model.Concept concept = MetaInformation.getConceptByAcc(goId);
                            if (concept != null)
                            {
                                org.welvano.ontology.model.ClassifiedInstance classifiedInstance = new org.welvano.ontology.model.ClassifiedInstance();
                                if (EvidenceColumn != -1)
                                    classifiedInstance.evidence = datarow[EvidenceColumn];
                                if (ScoreColumn != -1)
                                {
                                    try
                                    {
                                        // On a parse failure, score keeps the value
                                        // ClassifiedInstance gave it, and the row is still added.
                                        classifiedInstance.score = Double.Parse(datarow[ScoreColumn]);
                                    }
                                    catch (Exception)
                                    {
                                        Console.WriteLine("File format error at line "+ lineNo+" column "+ScoreColumn);
                                    }
                                }

                                classifiedInstance.concept = concept;
                                // Every matching row is added here, so duplicate rows give
                                // duplicate entries in concept.Instances.
                                if (!conceptToClassifiedInstances.ContainsKey(concept))
                                    conceptToClassifiedInstances.Add(concept, new ArrayList());
                                ((ArrayList)conceptToClassifiedInstances[concept]).Add(classifiedInstance);
                                
                                // The same id with two different names yields two separate
                                // products.
                                String protAcc = datarow[DatabaseIdColumn]+"/"+description;
                                org.welvano.ontology.model.ProductInstance prodInstance = null;
                                if (IdToProteinInstance.ContainsKey(protAcc))
                                    prodInstance = (org.welvano.ontology.model.ProductInstance) IdToProteinInstance[protAcc];
                                else
                                {
                                    prodInstance = new org.welvano.ontology.model.ProductInstance();
                                    prodInstance.Name = description;
                                    if (DescriptionColumn != -1)
                                        prodInstance.Description = datarow[DescriptionColumn];
                                    // Database holds the id column value, as read.
                                    prodInstance.Database = datarow[DatabaseIdColumn];
                                    IdToProteinInstance.Add(protAcc,prodInstance);
                                    proteinToClassifiedInstanceAcc.Add(prodInstance, new Hashtable());
                                }
                                classifiedInstance.productInstance = prodInstance;
                                Hashtable ht = (Hashtable)proteinToClassifiedInstanceAcc[prodInstance];
                                // Only the first instance per concept is kept for a product, so a
                                // repeated term appears once in its classifiedInstances.
                                if (!ht.ContainsKey(classifiedInstance.concept))
                                    ht.Add(classifiedInstance.concept, classifiedInstance);
                            }
                        }
                        else
                            Console.WriteLine("File format error at line "+lineNo);
                    }
                }
                // The arrays follow Hashtable key order, not file order; the matrix widget's Term
                // columns follow this order.
                foreach (org.welvano.ontology.model.ProductInstance pi in proteinToClassifiedInstanceAcc.Keys)
                {
                    Hashtable ht = (Hashtable)proteinToClassifiedInstanceAcc[pi];
                    pi.classifiedInstances = new  org.welvano.ontology.model.ClassifiedInstance[ht.Keys.Count];
                    int i = 0;
                    foreach (org.welvano.ontology.model.Concept accession in ht.Keys)
                        pi.classifiedInstances[i++] =(org.welvano.ontology.model.ClassifiedInstance) ht[accession];
                }
                // Only concepts found in this file have Instances replaced, in file order; other
                // concepts keep any earlier arrays.
                foreach (org.welvano.ontology.model.Concept concept in conceptToClassifiedInstances.Keys)
                {
                    ArrayList prodInstance = (ArrayList)conceptToClassifiedInstances[concept];
                    concept.Instances = new org.welvano.ontology.model.ClassifiedInstance[prodInstance.Count];
                    Array.Copy(prodInstance.ToArray(), 0, concept.Instances, 0, concept.Instances.Length);
                }
                return true;
            }
            catch (Exception e)
            {
                // Holds the full exception text, including the stack trace.
                ErrorMessage = e.ToString();
                return false;
            }
        }
        class ParsedInstance
{
#pragma warning disable 0169
#pragma warning disable 0414
    public String goId="";
    public string databasename="";
    public string id="";
    public string description="";
    public string evidence="";
    public double score=0;
#pragma warning restore 0414
#pragma warning restore 0169
}

    }
}
