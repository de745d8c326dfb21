/// <summary>
///  Class that represents the ontology
///  Up to now, each ontology has 
///  a root concept, concepts extending to localised name spaces as well as 
///  relation information 
/// </summary>
using System;
using System.Collections;

namespace org.welvano.ontology.model {
    [Serializable]
    public class ConceptMetaInformation {
        public Concept Concept;
        public RelationType[] RelationTypes;
        public string DefaultNameSpace;

        /// <summary>
        /// Maps accession and synonym strings to concepts; it stays null until getConceptByAcc
        /// first fills it from AllConcepts.
        /// </summary>
        protected Hashtable accMapping = null;

        public Concept RootConcept;
        public Concept[] SuperTypes;
        /// <summary>
        /// getConceptByName and getConceptByAcc search this array. The shortest-path searches
        /// compare its Length with visited counts and pass counts, so it must be set before any of
        /// those calls.
        /// </summary>
        public Concept[] AllConcepts;

        public override string ToString()
        {
            // For example, Name "X" and DefaultNameSpace "ns" give "X (ns)".
            return Concept.Name + " (" + DefaultNameSpace + ")";
        }

        /// <summary>
        /// Collects every concept below c, depth first, by following navigable relations whose
        /// fromConcept is c down to their toConcept. The visited table is keyed by the Concept
        /// object, so a cycle ends the recursion. A child reached from two parents is still added
        /// once per parent, because it is appended before the recursive call finds it visited;
        /// findChildConcepts removes those repeats.
        /// </summary>
        protected ArrayList getSubConcepts(Concept c, Hashtable visitedTable) {
            ArrayList al = new ArrayList();
            // Null, a concept with no relation array, or a concept already visited all give an
            // empty list rather than null, so callers can AddRange the result directly.
            if (c == null)
                return al;
            if (c.Relations == null)
                return al;
            if (visitedTable.ContainsKey(c))
                return al;
            visitedTable.Add(c, null);
            for (int i = 0; i < c.Relations.Length; i++) {
                if (c.Relations[i].toConcept == null)
                    continue;
                if (c.Relations[i].fromConcept != c)
                    continue;
                if (!c.Relations[i].IsNavigable)
                    continue;
                al.Add(c.Relations[i].toConcept);
                al.AddRange(getSubConcepts(c.Relations[i].toConcept, visitedTable));
            }
            return al;
        }
        /// <summary>
        /// finds the concepts that are closest to the give concept
        /// </summary>
        /// <param name="c"></param>
        /// <param name="conceptTable"></param>
        /// <returns></returns>
        public Concept[] findClosestConcept(Concept c, Hashtable conceptTable) {
            if (c == null)
                return new Concept[0];
            // A concept whose Acc is already a key of conceptTable is its own closest match.
            if (conceptTable.ContainsKey(c.Acc))
                return new Concept[1] { c };
            // Iterative deepening upward: pass n asks for the ancestors exactly n+1 relation steps
            // above c that are keys of conceptTable, and the loop stops at the first level with
            // any hit. Example: c's parent P is not in the table but P's parent G is; pass 0
            // returns an empty list and pass 1 returns [G].
            bool keepLooping = true;
            int depth = 0;
            ArrayList al = null;
            while (keepLooping) {
                // Each pass gets a fresh visited table, so concepts walked in a shallower pass can
                // be walked through again.
                Hashtable visitedTable = new Hashtable();
                al = findClosestConcept(c, conceptTable, visitedTable, depth);
                // The recursion returns null when no route climbs as high as this level, so deeper
                // passes could not find anything either.
                if (al == null) {
                    break; //Reached the end of roots
                }
                if (al.Count > 0) {
                    break; //we have an exit
                }
                depth++;
            }

            // The loop only exits on null or on a non-empty list, so null here means the search
            // ran out of ancestors without a hit.
            if (al == null)
                return new Concept[0];
            // Matches keep the order in which the recursion found them. An ancestor that is a
            // parent of two distinct concepts at the same height is listed once for each of them.
            Concept[] hmc = new Concept[al.Count];
            Array.Copy(al.ToArray(), 0, hmc, 0, hmc.Length);
            return hmc;
        }
        /// <summary>
        /// finds the closest concept recursively
        /// </summary>
        /// <param name="c"></param>
        /// <param name="conceptTable"></param>
        /// <param name="visitedTable"></param>
        /// <param name="depth"></param>
        /// <returns></returns>
        protected ArrayList findClosestConcept(Concept c, Hashtable conceptTable, Hashtable visitedTable, int depth) {
            // Recursive step of the upward search, where depth is the number of steps still to
            // climb above c. At depth 0 it returns a possibly empty list of c's navigable parents
            // that are keys of conceptTable. At a higher depth it recurses into each navigable
            // parent with depth-1 and concatenates the results.
            if (visitedTable.ContainsKey(c.Acc))
                return null;
            // Marking by Acc on entry stops cycles and means each concept is entered at most once
            // per pass.
            visitedTable.Add(c.Acc, null);
            if (c == null || c.Relations == null)
                return null;
            // At depth above 0, al stays null when no parent gives back a list, and the caller
            // reads that as having passed the top of the hierarchy.
            ArrayList al = null;
            if (depth == 0) {
                al = new ArrayList();
                //We are at last roor
                for (int i = 0; i < c.Relations.Length; i++) {
                    if (c.Relations[i].fromConcept == null)
                        continue;
                    if (c.Relations[i].toConcept != c)
                        continue; //up
                    if (!c.Relations[i].IsNavigable)
                        continue; //ignorable
                    if (conceptTable.ContainsKey(c.Relations[i].fromConcept.Acc))
                        al.Add(c.Relations[i].fromConcept);
                }
            } else {
                for (int i = 0; i < c.Relations.Length; i++) {
                    if (c.Relations[i].fromConcept == null)
                        continue;
                    if (c.Relations[i].toConcept != c)
                        continue;
                    if (!c.Relations[i].IsNavigable)
                        continue;
                    ArrayList al2 = findClosestConcept(c.Relations[i].fromConcept, conceptTable, visitedTable, depth - 1);
                    if (al2 != null) {
                        if (al == null)
                            al = new ArrayList();
                        al.AddRange(al2);
                    }
                }
            }
            return al;
        }

        /// <summary>
        /// finds the path that temrinates otherwise false
        /// </summary>
        /// <param name="fromConcept"></param>
        /// <param name="toConcept"></param>
        /// <param name="visitedTable"></param>
        /// <param name="depth"></param>
        /// <param name="useNavigable"></param>
        /// <returns></returns>
        protected ArrayList findClosestConcept(Concept fromConcept, Concept toConcept, Hashtable visitedTable, int depth, bool useNavigable) {
            // Looks upward from fromConcept for toConcept exactly depth+1 steps above it. It
            // returns the relations of the first route found, or null. The list starts with the
            // relation leaving toConcept and ends with the relation into the starting concept; at
            // depth 1 with the route T to P to F, it is [T-to-P, P-to-F].
            if (visitedTable.ContainsKey(fromConcept.Acc))
                return null;
            visitedTable.Add(fromConcept.Acc, null);
            if (fromConcept == null || fromConcept.Relations == null)
                return null;
            ArrayList al = null;
            if (depth == 0) {
                al = new ArrayList();
                //We are at last roor
                for (int i = 0; i < fromConcept.Relations.Length; i++) {
                    if (fromConcept.Relations[i].fromConcept == null)
                        continue;
                    if (fromConcept.Relations[i].toConcept != fromConcept)
                        continue; //up
                    // When useNavigable is false, relations with IsNavigable false are skipped;
                    // when it is true, every relation is followed.
                    if (!useNavigable)
                        if (!fromConcept.Relations[i].IsNavigable)
                            continue; //ignorable
                    // The parent is compared with Equals, and the first matching relation in array
                    // order ends the search.
                    if (fromConcept.Relations[i].fromConcept.Equals(toConcept)) {
                        al.Add(fromConcept.Relations[i]);
                        return al;
                    }
                }
            } else {
                for (int i = 0; i < fromConcept.Relations.Length; i++) {
                    if (fromConcept.Relations[i].fromConcept == null)
                        continue;
                    if (fromConcept.Relations[i].toConcept != fromConcept)
                        continue;
                    if (!useNavigable)
                        if (!fromConcept.Relations[i].IsNavigable)
                            continue;
                    ArrayList al2 = findClosestConcept(fromConcept.Relations[i].fromConcept, toConcept, visitedTable, depth - 1, useNavigable);
                    if (al2 != null) {
                        if (al == null)
                            al = new ArrayList();
                        al.AddRange(al2);
                        // The relation used to climb from fromConcept is appended after the deeper
                        // part of the route, so the list runs from toConcept's end back to the
                        // start.
                        al.Add(fromConcept.Relations[i]);
                        return al;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Find the what is the max length of a path
        /// </summary>
        /// <param name="startingConcept"></param>
        /// <param name="visitedTable"></param>
        /// <param name="useNavigableOnly"></param>
        /// <param name="depth"></param>
        /// <returns></returns>
        protected int findMaxDepth(Concept startingConcept, Hashtable visitedTable, bool useNavigableOnly, int depth) {
            // Depth-first walk down the relations whose fromConcept is the current concept,
            // returning the largest depth reached. depth counts the steps already taken, so a
            // start with only leaf children gives 1 when called with 0. A concept that was already
            // visited returns the depth at which it is met again, so each concept is explored only
            // along the first route that reaches it.
            if (visitedTable.ContainsKey(startingConcept.Acc))
                return depth;
            visitedTable.Add(startingConcept.Acc, null);
            if (startingConcept == null || startingConcept.Relations == null)
                return depth;
            int maxDepth = depth;
            for (int i = 0; i < startingConcept.Relations.Length; i++) {
                if (startingConcept.Relations[i].toConcept == null)
                    continue;
                if (startingConcept.Relations[i].fromConcept != startingConcept)
                    continue;
                // With useNavigableOnly true, non-navigable relations are skipped. The public
                // searches pass false, so their bound covers all relations.
                if (useNavigableOnly)
                    if (!startingConcept.Relations[i].IsNavigable)
                        continue;
                int d = findMaxDepth(startingConcept.Relations[i].toConcept, visitedTable, useNavigableOnly, depth + 1);
                if (d > maxDepth)
                    maxDepth = d;
            }
            return maxDepth;
        }
        /// <summary>
        /// Find the shortest path (use breadth) starting from the first
        /// </summary>
        /// <param name="fromConcept"></param>
        /// <param name="toConcept"></param>
        /// <returns></returns>
        public ArrayList findShortestPathByBreadth(Concept fromConcept, Concept toConcept) {
            // Iterative deepening downward: pass n looks for a relation into toConcept exactly n+1
            // steps below fromConcept, so the first hit is a route with the fewest relations.
            // Example: with max 2, passes 0, 1 and 2 run, and after pass 2 depth becomes 3, which
            // is above max and ends the loop.
            bool keepLooping = true;
            int depth = 0;
            ArrayList bestSoFar = null;
            // max is the depth of the hierarchy below fromConcept and bounds the number of passes
            // that can still find anything.
            int max = findMaxDepth(fromConcept, new Hashtable(), false, 0);
            while (keepLooping) {
                int searchDepth = depth;
                depth++;
                // A fresh visited table per pass; its Count after the pass tells how many concepts
                // that pass reached.
                Hashtable visitedTable = new Hashtable();
                ArrayList al = findShortestPathByBreadth(fromConcept, toConcept, visitedTable, false, searchDepth);
                if (al != null) {
                    bestSoFar = al;
                    break;
                }
                // A pass that touched every concept in AllConcepts cannot be outdone by a deeper
                // one. The concept-count check on depth also caps the loop when max is large.
                if (visitedTable.Count == AllConcepts.Length)
                    break; //visited all
                if (depth > max)
                    break; //sure fire way to find shortest
                if (depth >= AllConcepts.Length)
                    break;
            }
            // Null when no route was found. Otherwise the list holds the relations from the one
            // entering toConcept back to the one leaving fromConcept.
            return bestSoFar;
        }
        /// <summary>
        /// find the shortest path by first
        /// </summary>
        /// <param name="fromConcept"></param>
        /// <param name="toRelation"></param>
        /// <returns></returns>
        public ArrayList findShortestPathByBreadth(Concept fromConcept, Relation toRelation) {
            // Same deepening loop as the concept overload, but the goal is a given relation
            // leaving some concept below fromConcept. On success, toRelation is the first list
            // element and the relation leaving fromConcept is the last.
            bool keepLooping = true;
            int depth = 0;
            ArrayList bestSoFar = null;
            int max = findMaxDepth(fromConcept, new Hashtable(), false, 0);
            while (keepLooping) {
                int searchDepth = depth;
                depth++;
                Hashtable visitedTable = new Hashtable();
                ArrayList al = findShortestPathByBreadth(fromConcept, toRelation, visitedTable, false, searchDepth);
                if (al != null) {
                    bestSoFar = al;
                    break;
                }
                if (visitedTable.Count == AllConcepts.Length)
                    break; //visited all
                if (depth > max)
                    break; //sure fire way to find shortest
                if (depth >= AllConcepts.Length)
                    break;
            }
            return bestSoFar;
        }
        /// <summary>
        /// find the shortest path using breadth
        /// </summary>
        /// <param name="fromConcept"></param>
        /// <param name="toRelation"></param>
        /// <param name="visitedTable"></param>
        /// <param name="useNavigableOnly"></param>
        /// <param name="depth"></param>
        /// <returns></returns>
        protected ArrayList findShortestPathByBreadth(Concept fromConcept, Relation toRelation, Hashtable visitedTable, bool useNavigableOnly, int depth) {
            // At depth 0 it checks the relations leaving fromConcept for one equal to toRelation
            // and returns it as a one-element list. Otherwise it descends into each child with
            // depth-1, returns on the first hit, and appends the relation it used to descend.
            if (visitedTable.ContainsKey(fromConcept.Acc))
                return null;
            visitedTable.Add(fromConcept.Acc, null);
            if (fromConcept == null || fromConcept.Relations == null)
                return null;
            ArrayList al = null;
            if (depth == 0) {
                for (int i = 0; i < fromConcept.Relations.Length; i++) {
                    if (fromConcept.Relations[i].toConcept == null)
                        continue;
                    if (fromConcept.Relations[i].fromConcept != fromConcept)
                        continue;
                    if (useNavigableOnly)
                        if (!fromConcept.Relations[i].IsNavigable)
                            continue;
                    // Compared with Relation.Equals; the first match in array order is returned.
                    if (fromConcept.Relations[i].Equals(toRelation)) {
                        al = new ArrayList();
                        al.Add(fromConcept.Relations[i]);
                        return al;
                    }
                }
            } else {
                for (int i = 0; i < fromConcept.Relations.Length; i++) {
                    if (fromConcept.Relations[i].toConcept == null)
                        continue;
                    if (fromConcept.Relations[i].fromConcept != fromConcept)
                        continue;
                    if (useNavigableOnly)
                        if (!fromConcept.Relations[i].IsNavigable)
                            continue;
                    ArrayList al2 = findShortestPathByBreadth(fromConcept.Relations[i].toConcept, toRelation, visitedTable, useNavigableOnly, depth - 1);
                    if (al2 != null) {
                        if (al == null)
                            al = new ArrayList();
                        al.AddRange(al2);
                        al.Add(fromConcept.Relations[i]);
                        return al;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// A primitive breadth first seach
        /// </summary>
        /// <param name="fromConcept"></param>
        /// <param name="toConcept"></param>
        /// <param name="visitedTable"></param>
        /// <param name="useNavigableOnly"></param>
        /// <param name="depth"></param>
        /// <returns></returns>
        protected ArrayList findShortestPathByBreadth(Concept fromConcept, Concept toConcept, Hashtable visitedTable, bool useNavigableOnly, int depth) {
            // Recursive step of the downward search, where depth is the number of steps left
            // before a relation must reach toConcept. Example: F has child X and X has child T; at
            // depth 1 from F it recurses into X with depth 0, finds the relation X to T, and
            // returns [X-to-T, F-to-X].
            if (visitedTable.ContainsKey(fromConcept.Acc))
                return null;
            // Marking by Acc on entry means that, within one pass, a concept reached by two routes
            // is explored only along the first.
            visitedTable.Add(fromConcept.Acc, null);
            if (fromConcept == null || fromConcept.Relations == null)
                return null;
            ArrayList al = null;
            if (depth == 0) {
                for (int i = 0; i < fromConcept.Relations.Length; i++) {
                    if (fromConcept.Relations[i].toConcept == null)
                        continue;
                    if (fromConcept.Relations[i].fromConcept != fromConcept)
                        continue;
                    if (useNavigableOnly)
                        if (!fromConcept.Relations[i].IsNavigable)
                            continue;
                    // toConcept is matched with Equals, and with parallel relations the earlier
                    // one in the array wins.
                    if (fromConcept.Relations[i].toConcept.Equals(toConcept)) {
                        al = new ArrayList();
                        al.Add(fromConcept.Relations[i]);
                        return al;
                    }
                }
            } else {
                for (int i = 0; i < fromConcept.Relations.Length; i++) {
                    if (fromConcept.Relations[i].toConcept == null)
                        continue;
                    if (fromConcept.Relations[i].fromConcept != fromConcept)
                        continue;
                    if (useNavigableOnly)
                        if (!fromConcept.Relations[i].IsNavigable)
                            continue;
                    ArrayList al2 = findShortestPathByBreadth(fromConcept.Relations[i].toConcept, toConcept, visitedTable, useNavigableOnly, depth - 1);
                    if (al2 != null) {
                        if (al == null)
                            al = new ArrayList();
                        // The deeper part of the route goes first and the relation leaving this
                        // concept is appended after it, keeping the target end at the front.
                        al.AddRange(al2);
                        al.Add(fromConcept.Relations[i]);
                        return al;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// find child concepts
        /// </summary>
        /// <param name="startConcept"></param>
        /// <returns></returns>

        public Concept[] findChildConcepts(Concept startConcept) {
            // getSubConcepts can list a concept more than once, so the Hashtable keeps one entry
            // per distinct concept. The returned order follows Hashtable enumeration, not the
            // traversal.
            ArrayList al = new ArrayList();
            al.AddRange(getSubConcepts(startConcept, new Hashtable()));
            Hashtable hm = new Hashtable();
            foreach (Concept c in al) {
                if (hm.ContainsKey(c)) continue;
                hm.Add(c, null);
            }
            Concept[] concepts = new Concept[hm.Keys.Count];
            int i = 0;
            foreach (Concept c in hm.Keys)
                concepts[i++] = c;
            return concepts;
        }
        /// <summary>
        /// get concept by Acc
        /// </summary>
        /// <param name="acc"></param>
        /// <returns></returns>
        public Concept getConceptByAcc(String acc) {
            // The lookup is built on first use from AllConcepts. It is rebuilt on any call while
            // it is still empty, for example when AllConcepts holds no concepts. Each concept is
            // stored under its Acc and then under each of its synonyms.
            if (accMapping == null || accMapping.Keys.Count == 0) {
                accMapping = new Hashtable();
                foreach (Concept c in AllConcepts) {
                    // Hashtable.Add throws on a key that is already present, and the catch drops
                    // it, so the first concept to claim an accession keeps it.
                    try {
                        accMapping.Add(c.Acc, c);
                    } catch (Exception) { }
                    // One try wraps the whole synonym loop, so a repeated synonym also skips that
                    // concept's remaining synonyms.
                    try {
                        if (c.Synonms != null) {
                            foreach (String s in c.Synonms)
                                accMapping.Add(s, c);
                        }
                    } catch (Exception) { }
                }
            }

            // Once the table is filled, later changes to AllConcepts are not seen here.
            if (accMapping.ContainsKey(acc))
                return (Concept) accMapping[acc];
            else 
                return null;
        }
        /// <summary>
        /// get parent concepts
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public Concept[] findParentConcepts(Concept c) {
            // With no exclusion list, every ancestor is kept.
            return findParentConcepts(c, null);
        }
        /// <summary>
        /// find the parrent concepts
        /// </summary>
        /// <param name="c"></param>
        /// <param name="exclusionList"></param>
        /// <returns></returns>
        public Concept[] findParentConcepts(Concept c, Concept[] exclusionList) {
            Hashtable ht = new Hashtable();
            // c itself goes into the result first, so it is always returned and the exclusion list
            // cannot remove it.
            ht.Add(c, null);
            // Returns ancestors at every level over navigable relations, possibly with repeats;
            // the ContainsKey check below drops them.
            ArrayList al = getParentConcepts(c, new Hashtable());
            foreach (Concept cc in al) {
                bool found = true;
                if (exclusionList != null) {
                    for (int i = 0; i < exclusionList.Length; i++) {
                        // Exclusion uses Equals against each list entry, a linear scan for each
                        // ancestor.
                        if (cc.Equals(exclusionList[i])) {
                            found = false;
                            break;
                        }
                    }
                }
                if (found)
                    if (!ht.ContainsKey(cc))
                        ht.Add(cc, null);
            }
            // The order follows Hashtable enumeration, not distance from c.
            Concept[] concepts = new Concept[ht.Count];
            int j = 0;
            foreach (Concept cc in ht.Keys)
                concepts[j++] = cc;
            return concepts;
        }

        /// <summary>
        /// get concept by name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public Concept getConceptByName(String name) {
            // Returns the first concept in AllConcepts whose Name equals name exactly under
            // case-sensitive string Equals, or null if none does.
            Concept[] concepts = AllConcepts;
            for (int i = 0; i < concepts.Length; i++) {
                if (concepts[i].Name.Equals(name))
                    return concepts[i];
            }
            return null;
        }

        /// <summary>
        /// get the parent concepts
        /// </summary>
        /// <param name="c"></param>
        /// <param name="visitedTable"></param>
        /// <returns></returns>
        protected ArrayList getParentConcepts(Concept c, Hashtable visitedTable) {
            // Walks upward: for each navigable relation whose toConcept is c, it adds the
            // fromConcept and then that parent's own ancestors, depth first. The visited table is
            // keyed by the Concept object and checked after the Relations null check, so a concept
            // with no relation array returns an empty list without being marked.
            ArrayList al = new ArrayList();

            if (c.Relations == null)
                return al;
            if (visitedTable.Contains(c))
                return al;
            visitedTable.Add(c, null);
            for (int i = 0; i < c.Relations.Length; i++) {
                if (c.Relations[i].fromConcept == null)
                    continue;
                if (c.Relations[i].toConcept != c)
                    continue;
                if (!c.Relations[i].IsNavigable)
                    continue;
                // The parent is added before the recursive call checks whether it was visited, so
                // an ancestor shared by two routes appears once per route.
                al.Add(c.Relations[i].fromConcept);
                al.AddRange(getParentConcepts(c.Relations[i].fromConcept, visitedTable));
            }
            return al;
        }
    }
}
