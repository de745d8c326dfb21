/*
 * Reads OBO ontology text into ConceptMetaInformation objects, one per namespace, and keeps a
 * binary cache file beside it. loadFromFile either deserializes the cache or runs Init. Init scans
 * the obo file line by line into ParsedTerm records and hands them to convertToConcepts. That step
 * builds Concept and Relation objects for each namespace, resolves is_a and relationship targets
 * that appear later in the file, and stores the result in the MetaInformation field. loadFromFile
 * then returns that field and writes it back to the cache, and CacheBinder limits which types the
 * cache may deserialize to.
 */
using System;
using System.IO;
using System.Collections;
using System.Reflection;
using org.welvano.ontology.model;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
namespace org.welvano.ontology.connection{

    /// <summary>Provides tools to read .obo formatted ontology definition
    /// files.</summary>
    public class OBOReader{
        /// <summary>Path to the file</summary>
        public String FileName;

        /// <summary>
        /// When false, Init skips def tags (including continuation lines), alt_id and is_obsolete,
        /// so definitions, synonyms and obsolete flags stay unset; loadFromFile never changes it,
        /// so it always parses with the default true.
        /// </summary>
        public bool FULLPARSE=true;

        /// <summary>
        /// Concepts read in will be added to these ontologies, can be null
        /// </summary>
        public ConceptMetaInformation[] MetaInformation;

        /// <summary>
        /// Only lets the cache hold types of this library and plain data types
        /// </summary>
        private sealed class CacheBinder:SerializationBinder{
            /// <summary>
            /// Accepts a type only if it comes from this library's assembly, or from the core
            /// library as a primitive, string, object, DateTime, Decimal, ArrayList or Hashtable,
            /// or an array of those; assembly names must equal the full name exactly, and any other
            /// type ends in a SerializationException.
            /// </summary>
            public override Type BindToType(String assemblyName,String typeName){
                Assembly own=typeof(OBOReader).Assembly;
                Assembly core=typeof(String).Assembly;
                Type t=null;
                if (assemblyName==own.FullName){
                    t=own.GetType(typeName,false);
                }else if (assemblyName==core.FullName){
                    t=core.GetType(typeName,false);
                    Type e=t;
                    // Unwraps nested array types, e.g. String[][] down to String, so the element
                    // type is what gets checked.
                    while (e!=null&&e.IsArray){ e=e.GetElementType(); }
                    if (e==null||!(e.IsPrimitive||e==typeof(String)||e==typeof(Object)||e==typeof(DateTime)||e==typeof(Decimal)||e==typeof(ArrayList)||e==typeof(Hashtable))){
                        t=null;
                    }
                }
                // Throwing here aborts Deserialize; loadFromFile catches that, deletes the cache
                // and reparses from the obo file.
                if (t==null){ throw new SerializationException("Unexpected type in cache: "+typeName); }
                return t;
            }
        }

        /// <summary>
        /// Load an obo file
        /// </summary>
        /// <param name="fName">obo file Name</param>
        public static ConceptMetaInformation[] loadFromFile(String fName,String cName){
            bool cacheExists=false;
            bool oboExists=false;
            if (File.Exists(cName)){
                cacheExists=true;
            }
            // The cache counts as stale only when the obo file exists and was written after it; if
            // the obo file is missing, any existing cache is used whatever its age.
            if (File.Exists(fName)){
                oboExists=true;
                if (cacheExists){
                    FileInfo oboFile=new FileInfo(fName);
                    FileInfo serializedFile=new FileInfo(cName);
                    // CompareTo is positive when the obo timestamp is later, e.g. an obo edited
                    // after the cache was written, which forces a reparse.
                    if (oboFile.LastWriteTime.CompareTo(serializedFile.LastWriteTime)>0){
                        cacheExists=false;
                    }

                }

            }

            
            if (cacheExists){
                ConceptMetaInformation[] cmi=null;
                try{
                    IFormatter bFormatter=new BinaryFormatter();
                    // The binder is set before Deserialize so every type name in the stream goes
                    // through CacheBinder.
                    bFormatter.Binder=new CacheBinder();
                    using (Stream fio2=File.OpenRead(cName)){
                        cmi=(ConceptMetaInformation[])bFormatter.Deserialize(fio2);
                    }
                    return cmi;
                }catch(Exception){
                    // Any read failure, such as a rejected type or a failed cast, deletes the
                    // cache file and falls through to parsing the obo file when it exists.
                    File.Delete(cName);
                    cacheExists=false;
                    Console.WriteLine("Error in cache");
                }
            }
            if (oboExists){
                OBOReader reader=new OBOReader();
                reader.FileName=fName;
                // Init parses the file and leaves the result in reader.MetaInformation, which is
                // both cached and returned.
                reader.Init();
                try{
                    // Writing the cache is best effort: a failure only prints a message and the
                    // parsed result is still returned.
                    Stream fio=File.Create(cName);
                    IFormatter bFormatter=new BinaryFormatter();
                    bFormatter.Serialize(fio,reader.MetaInformation);
                    fio.Flush();
                    fio.Close();
                }catch(Exception){
                    Console.WriteLine("Unable to save to cache");
                }
                return reader.MetaInformation;
            
            }
            // Reached only when there is neither a usable cache nor an obo file.
            return null;

        }

        /// <summary>Main entry point.</summary>
        public void Init(){
            // Returns without setting MetaInformation when no file name is set or the file is
            // missing.
            if (FileName==null||!File.Exists(FileName)){ return; }
            using (StreamReader sr=File.OpenText(FileName)){
            int lineNumber=0;
            ParsedTerm parsedTerm=null;
            ArrayList parsedTerms=new ArrayList();
            String nameSpace="no_name_space";
            bool continueParsing=true;
            bool multiLineField=false;
            System.Text.StringBuilder multiLineVal=null;
            // Each pass reads one line; stanza headers switch the current term, and tag lines
            // apply to it until the next header.
            while (continueParsing){
                String line=sr.ReadLine();
                lineNumber++;
                if (line==null){ continueParsing=false; }
                else{
                    // Blank lines and lines starting with '!' are comments and carry no tags.
                    if (line.Length==0){ continue; }
                    if (line.StartsWith("!")){ continue; }
                    // The namespace set here is copied into each [Term] created after it; earlier
                    // terms get no_name_space unless they carry their own namespace tag.
                    if (line.StartsWith("default-namespace:")){
                        String[] k=new String[2];
                        k[0]=line.Substring(0,line.IndexOf(":")).Trim().ToLower();
                        k[1]=line.Substring(line.IndexOf(":")+1).Trim();
                        nameSpace=k[1];
                    }else if (line.ToLower().StartsWith("[term]")){
                        parsedTerm=new ParsedTerm();
                        parsedTerm.nspace=nameSpace;
                        parsedTerms.Add(parsedTerm);
                    }else if (line.ToLower().StartsWith("[typedef]")){
                        parsedTerm=null;
                    }else if (FULLPARSE&&multiLineField!=false){ 
                        multiLineField=false;
                        if (line.EndsWith("\\")){
                            multiLineField=true;
                            // Drops the trailing backslash, then any remaining backslashes.
                            multiLineVal.Append(line.Substring(0,line.LastIndexOf("\\")).Replace("\\",""));
                        }else{ multiLineVal.Append(line.Replace("\\","")); parsedTerm.Def=multiLineVal.ToString(); }
                                           
                    }else if (parsedTerm!=null){
                        //other meta labels for this Term
                        String[] tag=new String[2];
                        // The tag name is the lower-cased text before the first colon and the
                        // value is everything after it, so colons inside a value stay intact, e.g.
                        // "is_a: GO:0008150" gives is_a and GO:0008150.
                        tag[0]=line.Substring(0,line.IndexOf(":")).Trim().ToLower();
                        tag[1]=line.Substring(line.IndexOf(":")+1).Trim();
                        // These are prefix matches on the tag name, so order matters: namespace is
                        // tested before name because "namespace" also starts with "name".
                        if (tag[0].ToLower().StartsWith("id")){
                            parsedTerm.id=tag[1];
                        }else if (FULLPARSE&&tag[0].ToLower().StartsWith("def")){
                            // A trailing backslash marks a def that continues; the buffer started
                            // here is completed in the continuation branch.
                            if (line.EndsWith("\\")){
                                multiLineField=true;
                                multiLineVal=new System.Text.StringBuilder();
                                
                                // Only the trailing backslash goes; e.g. "abc \" keeps "abc ".
                                String val=tag[1].Substring(0,tag[1].LastIndexOf("\\"));
                                val=val.Replace("\\","");
                                multiLineVal.Append(val);
                            }else{
                                // All backslashes are removed, so an escaped quote such as \"
                                // keeps only the quote.
                                parsedTerm.Def=tag[1].Replace("\\","");
                            }
                        }else if (tag[0].StartsWith("namespace")){
                            parsedTerm.nspace=tag[1];
                        }else if (tag[0].StartsWith("name")){
                            parsedTerm.name=tag[1];
                        }else if (FULLPARSE&&tag[0].StartsWith("alt_id")){
                            // alt_id values accumulate in file order and later become the
                            // concept's Synonms array.
                            if (parsedTerm.alt_id==null){ parsedTerm.alt_id=new ArrayList(); }
                            parsedTerm.alt_id.Add(tag[1]);

                        }else if (FULLPARSE&&tag[0].StartsWith("is_obsolete")){
                            //here is where we deal with deprecated Terms

                            parsedTerm.IsObsolete=true;
                        }else if (tag[0].StartsWith("relationship")){
                            //here is where we deal with relations
                            String relName=tag[1].Substring(0,tag[1].IndexOf(" ")).Trim();
                            // The value splits at its first space into relation name and target,
                            // e.g. "part_of GO:0005634 ! nucleus" gives part_of and GO:0005634
                            // once the '!' comment is cut.
                            String relAcc=tag[1].Substring(tag[1].IndexOf(" ")+1).Trim();
                            if (relAcc.IndexOf('!')>=0){ relAcc=relAcc.Substring(0,relAcc.IndexOf('!')).Trim(); }
                            if (parsedTerm.Relationships==null){ parsedTerm.Relationships=new Hashtable(); }
                            // Targets are grouped per relation name, so repeated relationship tags
                            // of one kind share one list.
                            if (!parsedTerm.Relationships.ContainsKey(relName)){ parsedTerm.Relationships.Add(relName,new ArrayList()); }
                            ((ArrayList)parsedTerm.Relationships[relName]).Add(relAcc);

                        }else if (tag[0].StartsWith("exact_synonym")){
                            //synonyms are skipped

                        }else if (tag[0].StartsWith("is_a")){
                            if (parsedTerm.IsAs==null){ parsedTerm.IsAs=new ArrayList(); }
                            String isA=tag[1];
                            // The trailing '! name' comment is dropped so only the accession
                            // remains, e.g. "GO:0008150 ! biological_process" becomes GO:0008150.
                            if (isA.IndexOf('!')>=0){ isA=isA.Substring(0,isA.IndexOf('!')).Trim(); }
                            parsedTerm.IsAs.Add(isA);
                        }
                    }
                }
            }
            // The untyped list is copied into a ParsedTerm array for convertToConcepts, which
            // replaces MetaInformation with the converted result.
            ParsedTerm[] allTerms=new ParsedTerm[parsedTerms.Count];
            Array.Copy(parsedTerms.ToArray(),0,allTerms,0,allTerms.Length);
            convertToConcepts(allTerms);
            }
        }
       
        
        /// <summary>
        /// add relation to the hashable for later storage
        /// </summary>
        /// <param name="rel">relation that will be added</param>
        /// <param name="ht">hash table which will be holding concept relations</param>
        public void addRelation(Relation rel,Hashtable ht){
            //add a relation for a parent concept
            if (ht.ContainsKey(rel.toConcept.Acc)){
                ((ArrayList)ht[rel.toConcept.Acc]).Add(rel);
            }else{
                // Each relation is listed under the accessions of both its ends, so a concept's
                // list holds relations where it is child as well as parent; a relation whose two
                // ends are one concept is listed twice under that key.
                ArrayList rs=new ArrayList();
                rs.Add(rel);
                ht.Add(rel.toConcept.Acc,rs);
            }
            //add a relation for a child concept
            if (ht.ContainsKey(rel.fromConcept.Acc)){
                ((ArrayList)ht[rel.fromConcept.Acc]).Add(rel);
            }else{
                ArrayList rs=new ArrayList();
                rs.Add(rel);
                ht.Add(rel.fromConcept.Acc,rs);
            }
            
        }
        
        /// <summary>
        /// store the relations associated with concepts in the ht in their respective concept objects
        /// </summary>
        /// <param name="relTable"> ht holding concepts as key, and an arraylist
        /// of relations as their values</param>
        /// <param name="conceptTable">ht holding concept.Acc as key, and concept
        /// objects as their values</param>
        protected void dumpRelations(Hashtable relTable,Hashtable conceptTable){
            
            // Replaces, rather than extends, each concept's Relations array with the list
            // addRelation collected; a key whose lookup or copy raises an exception is passed over
            // and the loop continues.
            foreach (String key in relTable.Keys){
                try{
                    ArrayList relations=(ArrayList)relTable[key];
                    Concept con=(Concept)conceptTable[key];
                    con.Relations=new Relation[relations.Count];
                    Array.Copy(relations.ToArray(),0,con.Relations,0,con.Relations.Length);
                }catch(Exception){
                }
                
            }

        }

        /// <summary>
        /// store this relation in both the concepts that make it up
        /// </summary>
        /// <param name="rel">Relation object that is to be stored</param>
        protected void formRelation(Relation rel){
            // Does nothing unless both ends are set; otherwise it appends the relation to each
            // end's Relations by copying into an array one longer, e.g. 2 existing relations
            // become 3.
            if (rel.toConcept==null||rel.fromConcept==null){ return; }
            if (rel.toConcept.Relations==null){
                rel.toConcept.Relations=new Relation[]{rel};
            }else{
                Relation[] rs=rel.toConcept.Relations;
                rel.toConcept.Relations=new Relation[rs.Length+1];
                Array.Copy(rs,0,rel.toConcept.Relations,0,rs.Length);
                rel.toConcept.Relations[rs.Length]=rel;
            }
            if (rel.fromConcept.Relations==null){
                rel.fromConcept.Relations=new Relation[]{rel};
            }else{
                Relation[] rs=rel.fromConcept.Relations;
                rel.fromConcept.Relations=new Relation[rs.Length+1];
                Array.Copy(rs,0,rel.fromConcept.Relations,0,rs.Length);
                rel.fromConcept.Relations[rs.Length]=rel;
            }

        }
        /// <summary>
        /// Convert a list of parsed terms into meta-information in ConceptMetaInformation
        /// if these meta-Terms hasn't been referenced somewhere else, add the resulting
        /// ConceptMetaInformation to this.Meta-information
        /// </summary>
        /// <param name="parsedTerms">list of parsed terms</param>
        /// <seealso cref="ConceptMetaInformation"/>
        protected void convertToConcepts(ParsedTerm[] parsedTerms){
            //sort the parsedTerms into their corresponding namespaces
            Hashtable p=new Hashtable();
            // Terms are grouped by namespace, keeping file order within each group, so each
            // namespace becomes its own ConceptMetaInformation.
            for (int i=0;i<parsedTerms.Length;i++){
                if (!p.ContainsKey(parsedTerms[i].nspace)){ p.Add(parsedTerms[i].nspace,new ArrayList()); }
                ((ArrayList)p[parsedTerms[i].nspace]).Add(parsedTerms[i]);
            }
            
            ArrayList tempCmi=new ArrayList();
            //go through the namespaces
            foreach (String nspace in p.Keys){
                // Relation type ids are numbered per namespace: is_a always gets 0, and other
                // relation names get 1, 2, ... in the order they are first met.
                int rtIndex=0;
                bool isTermObject=false;
                // One superTypes array, holding just the namespace name, is shared by every
                // concept of the namespace.
                String[] superTypes=new String[]{nspace};
                Hashtable htRT=new Hashtable();
                RelationType rtGeneralisation=new RelationType("is_a",rtIndex++);
                ArrayList pts=(ArrayList)p[nspace];
                Hashtable concepts=new Hashtable();
                // htUnfixedRel parks relations whose target accession has not been seen yet, keyed
                // by that accession; CompleteRelations collects resolved ones per concept
                // accession for dumpRelations.
                Hashtable htUnfixedRel=new Hashtable();
                Hashtable CompleteRelations=new Hashtable();
                ArrayList ac=new ArrayList();
                //go through the Terms in this namespace
                foreach (ParsedTerm pt in pts){
                    // Obsolete terms produce no concept, so relations that point at them are never
                    // resolved and are dropped.
                    if (pt.IsObsolete){ continue; }
                    Concept con=new Concept();
                    ac.Add(con);
                    con.Acc=pt.id;
                    con.Name=pt.name;
                    con.Definition=pt.Def;
                    con.OntologyName=pt.nspace;
                    con.SuperTypes=superTypes;
                    if(pt.alt_id!=null && pt.alt_id.Count>0){
                        con.Synonms=new String[pt.alt_id.Count];
                        Array.Copy(pt.alt_id.ToArray(),0,con.Synonms,0,con.Synonms.Length);
                    }
                    //don't know what Term objects are, so we'll just label them
                    //as concepts for now
                    con.TypeMask[0]=true;
                    // Accessions must be unique within a namespace, since Hashtable.Add throws
                    // ArgumentException on a duplicate key.
                    concepts.Add(con.Acc,con);
                    //deal with the IsAs
                    if (pt.IsAs!=null){
                        foreach (String Acc in pt.IsAs){
                            // is_a is registered as a relation type once, and only if some term in
                            // the namespace has an is_a line.
                            if (!isTermObject){
                                isTermObject=true;
                                htRT.Add("is_a",rtGeneralisation);
                            }
                            Relation rel=new Relation();
                            // toConcept is the term that declares the is_a and fromConcept is its
                            // parent, e.g. for B with is_a: A the relation runs from A to B.
                            rel.toConcept=con;
                            rel.RelationType=rtGeneralisation;
                            // A parent seen earlier is linked at once; otherwise the relation
                            // waits in htUnfixedRel until a concept with that accession is
                            // created.
                            if (concepts.ContainsKey(Acc)){
                                rel.fromConcept=(Concept)concepts[Acc];
                                addRelation(rel,CompleteRelations);
                            }else{
                                if (!htUnfixedRel.ContainsKey(Acc)){
                                    htUnfixedRel.Add(Acc,new ArrayList());
                                }
                                ((ArrayList)htUnfixedRel[Acc]).Add(rel);
                            }
                        }
                    }
                    //deal with other relations
                    if (pt.Relationships!=null){
                        foreach (String key in pt.Relationships.Keys){
                            ArrayList Accs=(ArrayList)pt.Relationships[key];
                            // Each new relationship name gets its own RelationType with the next
                            // free id in this namespace.
                            if (!htRT.ContainsKey(key)){ htRT.Add(key,new RelationType(key,rtIndex++)); }
                            RelationType rt=(RelationType)htRT[key];
                            foreach (String Acc in Accs){
                                Relation rel=new Relation();
                                rel.toConcept=con;
                                rel.RelationType=rt;
                                if (concepts.ContainsKey(Acc)){
                                    rel.fromConcept=(Concept)concepts[Acc];
                                    addRelation(rel,CompleteRelations);
                                }else{
                                    if (!htUnfixedRel.ContainsKey(Acc)){
                                        htUnfixedRel.Add(Acc,new ArrayList());
                                    }
                                    ((ArrayList)htUnfixedRel[Acc]).Add(rel);
                                }
                            }
                        }

                    }
                    //see if anyone had reference to this concept before
                    if (htUnfixedRel.ContainsKey(con.Acc)){
                        ArrayList hu=(ArrayList)htUnfixedRel[con.Acc];
                        htUnfixedRel.Remove(con.Acc);
                        foreach (Relation rel in hu){
                            rel.fromConcept=con;
                            addRelation(rel,CompleteRelations);
                        }
                    }
                }
                // Relation arrays are filled only here; concepts with no resolved relation keep
                // Relations unset.
                dumpRelations(CompleteRelations,concepts);
                Concept rootConcept=null;
                Concept[] allRealConcepts=new Concept[ac.Count];
                Array.Copy(ac.ToArray(),0,allRealConcepts,0,allRealConcepts.Length);
                ArrayList topLevels=new ArrayList();
                for (int i=0;i<allRealConcepts.Length;i++){
                    Concept rc=allRealConcepts[i];
                    // The root is the first concept in file order that has relations but is
                    // toConcept in none of them; e.g. with B is_a A, A qualifies and B does not.
                    // At most one concept is chosen, so topLevels and SuperTypes hold zero or one
                    // entry.
                    if (rootConcept==null&&rc.Relations!=null){
                        bool isRC=true;
                        for (int j=0;j<rc.Relations.Length;j++){
                            if (rc.Relations[j].toConcept.Equals(rc)){
                                isRC=false;
                                break;
                            }
                        }
                        if (isRC){
                            rootConcept=rc;
                            topLevels.Add(rc);
                        }
                    }
                }
                ConceptMetaInformation tempcmi=new ConceptMetaInformation();
                tempcmi.RootConcept=rootConcept;
                tempcmi.AllConcepts=allRealConcepts;
                tempcmi.SuperTypes=new Concept[topLevels.Count];
                Array.Copy(topLevels.ToArray(),0,tempcmi.SuperTypes,0,tempcmi.SuperTypes.Length);
                tempcmi.RelationTypes=new RelationType[htRT.Keys.Count];
                int ind=0;
                // RelationTypes follows Hashtable enumeration order, not id order.
                foreach (String x in htRT.Keys){
                    tempcmi.RelationTypes[ind++]=(RelationType)htRT[x];
                }
                // Without a root, the namespace key from the grouping is used.
                tempcmi.DefaultNameSpace=rootConcept!=null?rootConcept.OntologyName:nspace;
                tempcmi.Concept=rootConcept;
                tempCmi.Add(tempcmi);
                // Every concept gets a back-reference to its namespace's meta-information.
                foreach (String key in concepts.Keys){
                    ((Concept)concepts[key]).MetaInformation=tempcmi;
                }
                
            }
            // MetaInformation is replaced as a whole; the namespaces appear in Hashtable
            // enumeration order, not file order.
            MetaInformation=new ConceptMetaInformation[tempCmi.Count];
            Array.Copy(tempCmi.ToArray(),0,MetaInformation,0,MetaInformation.Length);
        }
    }


    /// <summary>
    /// Meta-Terms of an intermediate state, between the raw obo file and the
    /// meta-information useful for GOEditAid
    /// </summary>
    public class ParsedTerm{
        public ParsedTerm(){

        }
        public String id;
        public String name;
        public ArrayList alt_id;
        public String nspace;
        public String Def;
        public ArrayList DefRefs;
        public String Comment;
        public bool IsSubset;
        public String Synonym;
        public String SynomymRefs;
        public String RelatedSynonym;
        public String ExactSynonym;
        public String NarrowSynonym;
        public String BroadSynonym;
        public ArrayList XrefAnalogs;
        public ArrayList XrefUnknowns;
        public ArrayList IsAs;
        public Hashtable Relationships;
        public String UseTerm;
        public String Domain;
        public String Range;
        public bool IsCyclic;
        public bool IsTransitive;
        public bool IsSymmetric;
        public bool IsObsolete=false;
    }
}
