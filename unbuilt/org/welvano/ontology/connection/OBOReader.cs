/*
 * Turns an OBO text file into ConceptMetaInformation objects, one per namespace, and keeps a
 * binary-serialized copy as a cache. loadFromFile uses the cache when it is not older than the
 * source; otherwise it parses the file and rewrites the cache. Parsing runs in two passes: Init
 * collects plain ParsedTerm records line by line, and convertToConcepts then builds Concepts
 * linked by shared Relation objects, resolves references to terms defined later, chooses a root
 * and points every concept back at its meta information. FileName must be set before Init, and
 * MetaInformation stays null until a parse completes.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;
using System.IO;

using org.welvano.ontology.model;

namespace org.welvano.ontology.connection{

    public class OBOReader{
		
		/// <summary>
		/// When false, "def", "alt_id" and "is_obsolete" lines are ignored, so definitions,
		/// synonyms and obsolete flags stay unset.
		/// </summary>
		public bool FULLPARSE = true;
		
        public string FileName;

        public ConceptMetaInformation[] MetaInformation;

		public static ConceptMetaInformation[] loadFromFile(string fName, string cName) {
			bool useCache = false;
			bool useParser = false;
			
			// File.Exists is false for a null or missing name, so passing null as the cache name
			// always forces a parse.
			if(File.Exists(cName)) useCache = true;
			if(File.Exists(fName)) useParser = true;

			if(useParser && useCache) {
				FileInfo fileinfo = new FileInfo(fName);
				FileInfo fileinfoCache = new FileInfo(cName);
				// The cache is dropped only when the source is strictly newer; equal timestamps
				// keep the cache.
				if(fileinfo.LastWriteTime.CompareTo(fileinfoCache.LastWriteTime)>0) { // if cache is older than file use parser instead
					useCache = false;
				}
			}

			if(useCache) {
				try {
					IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
					using (Stream stream = File.OpenRead(cName)) {
						return (ConceptMetaInformation[])formatter.Deserialize(stream);
					}
				} catch (Exception e) {
					// An unreadable cache is deleted, and the source is parsed below if it exists.
					File.Delete(cName);
					useCache = false;
					Console.WriteLine("Error in cache");
				}
			}
			
			if(useParser) {
				OBOReader reader = new OBOReader();
				reader.FileName = fName;
				reader.Init();
				try {
					// Writing the cache is best effort: any error is only printed, and the parsed
					// result is still returned.
					Stream stream = File.Create(cName);
					IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
					formatter.Serialize(stream,reader.MetaInformation);
					stream.Flush();
					stream.Close();
				} catch (Exception e) {
					Console.WriteLine("Unable to save to cache");
				}
				return reader.MetaInformation;
			}
			
			// Null is returned when neither the source nor the cache exists.
			return null;
		}

		public OBOReader() {

        }

        public void Init() {
            // Without an existing file, Init returns quietly and MetaInformation stays null.
            if ((FileName == null) || ((object)FileName == null) || !File.Exists(FileName)) return;
            StreamReader br = File.OpenText(FileName);
            int lc = 0;
            string line;
            ParsedTerm currentTerm = null;
            ArrayList parsedTerms = new ArrayList();
            // A default namespace applies only to terms started after its line; earlier terms keep
            // "no_name_space".
            string defaultNameSpace = "no_name_space";
            
            bool tmpStore1 = true;
            bool tmpStore2 = false;
            System.Text.StringBuilder sb = null;
            while (tmpStore1) {
                line = br.ReadLine();
                lc++;
                if ((object)line == null) {
                    tmpStore1 = false;
                } else {
                    if (line.Length == 0) {
                        continue;
                    }
                    if (line.StartsWith("!")) {
                        continue;
                    }
                    if (line.StartsWith("default-namespace:")) {
                        string[] dnsplit = new string[] { line.Substring(0, line.IndexOf(":")).Trim().ToLower(), line.Substring(line.IndexOf(":") + 1).Trim() };
                        defaultNameSpace = dnsplit[1];
                        continue; // finish parsing line
                    }
                    //[Term]
                    if (line.ToLower().StartsWith("[term]")) {
                        currentTerm = new ParsedTerm();
                        currentTerm.nspace = defaultNameSpace;
                        parsedTerms.Add(currentTerm);
                        continue; // finish parsing line
                    }
                    if (line.ToLower().StartsWith("[typedef]")) {
                        // Clearing the current term makes every line of a [Typedef] stanza be
                        // ignored until the next [Term].
                        currentTerm = null;
                        continue; // finish parsing line
                    }
                    // This continues a definition whose previous line ended in a backslash.
                    // Backslashes are stripped and text is gathered until a line without a
                    // trailing backslash, which then sets Def.
                    if (FULLPARSE && tmpStore2) {
                        tmpStore2 = false;
                        if (line.EndsWith("\\")) {
                            tmpStore2 = true;
                            sb.Append(line.Substring(0, line.LastIndexOf("\\")).Replace("\\", ""));
                        } else {
                            sb.Append(line.Replace("\\", ""));
                            currentTerm.Def = sb.ToString();
                        }
                        continue;
                    }
                    if (currentTerm != null) {

                        // The key is the text before the first colon, trimmed and lower-cased, and
                        // the value is the trimmed rest. For "is_a: GO:1 ! x", the key is "is_a"
                        // and the value is "GO:1 ! x".
                        string[] step1 = new string[] { line.Substring(0, line.IndexOf(":")).Trim().ToLower(), line.Substring(line.IndexOf(":") + 1).Trim() };
                        if (step1[0].ToLower().StartsWith("id")) {
                            currentTerm.id = step1[1]; // save id
                        } else if (FULLPARSE && step1[0].ToLower().StartsWith("def")) {
                            if (line.EndsWith("\\")) {
                                tmpStore2 = true;
                                sb = new System.Text.StringBuilder();
                                string pre = step1[1].Substring(0, step1[1].LastIndexOf("\\"));
                                pre = pre.Replace("\\", "");
                                sb.Append(pre);
                            } else currentTerm.Def = step1[1].Replace("\\", "");
                        } else if (step1[0].StartsWith("namespace")) {
                            currentTerm.nspace = step1[1]; // save namespace
                        } else if (step1[0].StartsWith("name")) {
                            currentTerm.name = step1[1]; // save name
                        } else if (FULLPARSE && step1[0].StartsWith("alt_id")) { // save alternative ids
                            if (currentTerm.alt_id == null) currentTerm.alt_id = new ArrayList ();
                            currentTerm.alt_id.Add(step1[1]);
                        } else if (FULLPARSE && step1[0].StartsWith("is_obsolete")) {   // save if obsoleted
                            currentTerm.IsObsolete = true;
                        } else if (step1[0].StartsWith("relationship")) {
                            // "part_of GO:5 ! x" gives type "part_of" and target "GO:5", with the
                            // trailing "!" comment cut off.
                            string type = step1[1].Substring(0, step1[1].IndexOf(" ")).Trim();
                            string acc = step1[1].Substring(step1[1].IndexOf(" ") + 1).Trim();
                            if (acc.Contains("!")) {
                                acc = acc.Substring(0, acc.IndexOf('!'));
                                acc = acc.Trim();
                            }

                            if (currentTerm.Relationships == null) currentTerm.Relationships = new Hashtable(); // create the hashtable if it didn't exist

                            if (!currentTerm.Relationships.ContainsKey(type)) { 	// if the type does not exist then create a new array
                                currentTerm.Relationships.Add(type,new ArrayList());		
                            }
                            ((ArrayList)currentTerm.Relationships[type]).Add(acc); 	// add the acc to the arraylist :-)
                        } else if (step1[0].StartsWith("exact_synonym")) {
                            // Moving to the next line here has the same effect as falling through,
                            // since nothing else follows for a term line.
                            continue; // forget about the exact_synonyms
                        } else if (step1[0].StartsWith("is_a")) { // create "old" relationshipe i.e. "is_a"...
                            if (currentTerm.IsAs == null) currentTerm.IsAs = new ArrayList();
                            string step2 = step1[1];
                            if (step2.Contains("!")) {
                                step2 = step2.Substring(0, step2.IndexOf('!'));
                                step2 = step2.Trim();
                            }
                            currentTerm.IsAs.Add(step2);
                        }
                    }
                }
            }
            ParsedTerm[] parsedTermsArray = new ParsedTerm[parsedTerms.Count];
            Array.Copy(parsedTerms.ToArray(), 0, parsedTermsArray, 0, parsedTermsArray.Length);
            this.convertToConcepts(parsedTermsArray);
        }
        
		/// <summary>
		/// The relation is filed under both of its ends, so each concept's list ends up holding
		/// every relation it takes part in, whichever side it is on.
		/// </summary>
		public void addRelation(Relation rel, Hashtable ht) {
			
			ArrayList relA;
			if(ht.ContainsKey(rel.toConcept.Acc)) {
				((ArrayList)ht[rel.toConcept.Acc]).Add(rel);
			} else {
				relA = new ArrayList();
				relA.Add(rel);
				ht.Add(rel.toConcept.Acc,relA);
			}
			if(ht.ContainsKey(rel.fromConcept.Acc)) {
				((ArrayList)ht[rel.fromConcept.Acc]).Add(rel);
			} else {
				relA = new ArrayList();
				relA.Add(rel);
				ht.Add(rel.fromConcept.Acc,relA);
			}
		}
      
		/// <summary>
		/// Each accession's collected list becomes that concept's Relations array.
		/// </summary>
		protected void dumpRelations(Hashtable relTable, Hashtable conceptTable) {

			foreach(string key in relTable.Keys) {
				try {
					ArrayList rela = (ArrayList)relTable[key];
					Concept concept = (Concept)conceptTable[key];
					concept.Relations = new Relation[rela.Count];
					Array.Copy(rela.ToArray(),0,concept.Relations,0,concept.Relations.Length);
				}catch(Exception e) {}
			}

		}
		
		protected void formRelation(Relation rel) {
			if(rel.toConcept == null || rel.fromConcept == null) return; 
			if(rel.toConcept.Relations == null) {
				rel.toConcept.Relations = new Relation[1];
				rel.toConcept.Relations[0] = rel;
			} else {
				Relation[] rels = rel.toConcept.Relations;
				rel.toConcept.Relations = new Relation[rels.Length+1];
				Array.Copy(rels,0,rel.toConcept.Relations,0,rels.Length);
				rel.toConcept.Relations[rels.Length] = rel;
			}
			if(rel.fromConcept.Relations == null){
				rel.fromConcept.Relations = new Relation[1];
				rel.fromConcept.Relations[0] = rel;
			} else {
				Relation[] rels = rel.fromConcept.Relations;
				rel.fromConcept.Relations = new Relation[rels.Length+1];
				Array.Copy(rels,0,rel.fromConcept.Relations,0,rels.Length);
				rel.fromConcept.Relations[rels.Length] = rel;
			}
		}
		
		protected void convertToConcepts(ParsedTerm[] parsedTerms) {
			//ground the slit in a hashtable

			Hashtable terms = new Hashtable();
			// Terms are grouped by namespace, and each group becomes a separate ontology; an is_a
			// or relationship naming a term in another namespace is never resolved.
			for (int i = 0; i < parsedTerms.Length; i++) 	// Put parsed terms into hashtable
			{
				if (!terms.ContainsKey(parsedTerms[i].nspace)) terms.Add(parsedTerms[i].nspace,new ArrayList ());	// create arraylist if it does not exist
				((ArrayList)terms[parsedTerms[i].nspace]).Add(parsedTerms[i]);				// add the term
			}
			
			//each key (ontology name) holds the terms of one ontology
		
			ArrayList mis = new ArrayList();
			
			foreach( string key in terms.Keys ) {
				int i=0;
				bool hasIsAs = false;
				string[] key_ = new string [] { key };
				Hashtable relations = new Hashtable();
				// "is_a" always gets number 0; other relation types get 1, 2, … in the order they
				// are first met.
				RelationType relationType = new RelationType("is_a", i++);
				ArrayList pterms = ((ArrayList)terms[key]);	// fetch the parsed terms	
				Hashtable concepts = new Hashtable();
				Hashtable missingref = new Hashtable();
				Hashtable fromConcepts = new Hashtable();
				ArrayList concepts_as_array = new ArrayList();

				foreach(ParsedTerm t in pterms) {
					// Obsolete terms get no Concept, so references to them stay unresolved and
					// produce no relation.
					if(!t.IsObsolete){
					Concept c = new Concept();		// concept from the term
					concepts_as_array.Add(c);
					c.Acc = t.id;
					c.Name =  t.name;
					c.Definition = t.Def;
					c.OntologyName = t.nspace; // make sure ALL concepts knows what ontology they are a part of
					c.SuperTypes = key_; // make sure all know what superclass they are a part off

					if(t.alt_id != null && t.alt_id.Count>0) {
						c.Synonms = new string[t.alt_id.Count];
						Array.Copy(t.alt_id.ToArray(),0,c.Synonms,0,c.Synonms.Length);
					}
						c.TypeMask[0] = true;
					
					// Hashtable.Add throws on a second non-obsolete term with the same id in one
					// namespace.
					concepts.Add(c.Acc,c);
	
					// check if we can constuct a relation
					if(t.IsAs != null) {
						foreach(object dm in t.IsAs) {
							string isas = (string)dm;
							if(!hasIsAs) {
								hasIsAs = true;
								relations.Add("is_a",relationType);
							}
							// The parent is fromConcept and the child toConcept, so relations run
							// from parent to child.
							Relation rel = new Relation();
							rel.toConcept = c;
							rel.RelationType = relationType; // set relationtype for the relation
							
							if(concepts.ContainsKey(isas)) {
								rel.fromConcept = (Concept)concepts[isas];
									addRelation(rel,fromConcepts);

							} else {
								// otherwise save it in the missing references table
									if(!missingref.ContainsKey(isas)) missingref.Add(isas, new ArrayList());
									ArrayList rels = (ArrayList)missingref[isas];
									rels.Add(rel);
							}
						}
					}
					if(t.Relationships != null) {
						foreach(string type in t.Relationships.Keys) {
							ArrayList ats = (ArrayList)t.Relationships[type];
							if(!relations.ContainsKey(type)) {
								relations.Add(type, new RelationType(type,i++));
							}
							RelationType cur = (RelationType)relations[type];
							foreach(object dd in ats) {
								string isas = (string)dd;
								Relation rel = new Relation();
								rel.toConcept = c;
								rel.RelationType = cur; // set relationtype for the relation
								if(concepts.ContainsKey(isas)) {
									rel.fromConcept = (Concept)concepts[isas];
									addRelation(rel,fromConcepts);
								} else {
									// otherwise save it in the missing references table
									if(!missingref.ContainsKey(isas)) missingref.Add(isas, new ArrayList());
									ArrayList rels = (ArrayList)missingref[isas];
									rels.Add(rel);
								}
							}
						}
					}
					// check if a previous relation needs this concept
					if(missingref.ContainsKey(c.Acc)) {
						ArrayList arr = (ArrayList)missingref[c.Acc];
						missingref.Remove(c.Acc);
						foreach(object dd in arr) {
							Relation rel = (Relation)dd;
							rel.fromConcept = c;
							addRelation(rel,fromConcepts);
						}
					}
				}
			}
			
			// Relation arrays are attached only after the whole namespace has been read, so the
			// lists are complete.
			dumpRelations(fromConcepts,concepts);
				
				Concept root = null;

				Concept[] concs = new Concept[concepts_as_array.Count];
				Array.Copy(concepts_as_array.ToArray(),0,concs,0,concs.Length);
				ArrayList intermesdiate_array = new ArrayList();

				// The root is the first concept, in file order, that has relations and none that
				// point to it, so it has no parent. Concepts with no relations at all are never
				// chosen.
				for(int k=0;k<concs.Length;k++) {
					Concept top = concs[k];
					if(root == null && top.Relations != null) {
						bool tmp_store = true;
						for(i=0;i<top.Relations.Length;i++) {
							if(top.Relations[i].toConcept.Equals(top)) {
								tmp_store = false;
								break;
							}
						}
						if(tmp_store) {
							root = top;
							intermesdiate_array.Add(top);
						}
					}
				}

				ConceptMetaInformation meta = new ConceptMetaInformation();
				meta.RootConcept = root;
				meta.AllConcepts = concs;
				// SuperTypes holds at most the one root found above.
				meta.SuperTypes = new Concept[intermesdiate_array.Count];
				Array.Copy(intermesdiate_array.ToArray(),0,meta.SuperTypes,0,meta.SuperTypes.Length);
				// Relation types are copied in Hashtable enumeration order, which need not follow
				// their numbers.
				meta.RelationTypes = new RelationType[relations.Keys.Count];
				int tm = 0;
				foreach(string rt in relations.Keys) meta.RelationTypes[tm++] = (RelationType)relations[rt];
                // Without a root, the namespace key is used instead.
                meta.DefaultNameSpace = root != null ? root.OntologyName : key;
				meta.Concept = root;

				
				mis.Add(meta);
				// Every concept in the namespace shares the same meta object, so a concept can
				// reach its whole ontology.
				foreach(Concept c in concepts_as_array){
					c.MetaInformation = meta;
				}
			}
			// The order of the namespaces follows Hashtable enumeration, so index 0 is simply the
			// first one enumerated.
			MetaInformation = new ConceptMetaInformation[mis.Count];
			Array.Copy(mis.ToArray(),0,MetaInformation,0,MetaInformation.Length);
		}
    }
}
