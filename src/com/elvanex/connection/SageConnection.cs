/*
 * Fronts a backend Connection with caches and builds filtered, constrained and transformed
 * expression matrices from its data. Library tables, URLs, descriptions, mappings and relationship
 * lookups are cached here and only asked of the backend on a miss. Outside dummy mode, Reset
 * empties these caches; it runs from the constructor, on deserialisation and whenever a different
 * backend is assigned. getData is the main path: it loads missing libraries, lays them out as
 * experiments by element ids, drops filtered columns, applies constraints and then
 * transformations, and records the kept ids in Genes. Callers set up filters, filter names,
 * constraints and transformations beforehand as shared state.
 */
namespace com.elvanex.connection {
    using System;
    using System.Collections;
    using com.elvanex.model;
    using com.elvanex.stats;
	using com.elvanex;
    [Serializable()]
    public class SageConnection : System.Runtime.Serialization.IDeserializationCallback {
        [NonSerialized()]
        protected string[] headers;
        [NonSerialized()]
        protected Hashtable cache;		
        protected Connection currentConnection;
        [NonSerialized()]
        protected string[] libNames;		
		[NonSerialized()]
		protected Hashtable[] hashOfTags;
		[NonSerialized()]
		protected Hashtable listOfUniqueElements;
        [NonSerialized()]
        protected Hashtable constraints;
        [NonSerialized()]
        protected Hashtable urlCache;
        [NonSerialized()]
        protected ArrayList transformations;
        [NonSerialized()]
        protected string[] geneList;
        [NonSerialized()]
        protected ArrayList filterList;
        [NonSerialized()]
        protected string[] mappings;
        [NonSerialized()]
        protected string defaultMapping;
        /// <summary>
        /// When false, getData skips the value filters but still removes the filter names and
        /// applies constraints and transformations.
        /// </summary>
        protected bool filterOn = true;
        [NonSerialized()]
        protected Hashtable relationshipCache;
        [NonSerialized()]
        protected Hashtable descriptionCache = new Hashtable();
        [NonSerialized()]
        protected Hashtable lastDescriptionCache;
        [NonSerialized()]
        protected String lastDescriptionDatabase;
        [NonSerialized()]
        protected string[] dummyLibs = new string[] { "library0", "library1", "library2", "library3", "library4", "library5", "library6", "library7", "library8", "library9" };
        /// <summary>
        /// When true, Reset only generates placeholder headers and leaves every cache as it is.
        /// </summary>
        protected bool dummy = false;
        protected Connection dbConnection;
        /// <summary>
        /// Field initialisers don't run when a serialised object is rebuilt, so the non-serialised
        /// description cache is recreated here first; in dummy mode Reset would not create it.
        /// </summary>
        public void OnDeserialization(object o) {
            descriptionCache = new Hashtable();
            Reset();
        }
        /// <summary>
        /// Element ids excluded from every matrix getData builds; only the keys matter. The table
        /// is serialised, and Reset does not clear it.
        /// </summary>
        protected Hashtable filterNameTable = new Hashtable();
        /// <summary>
        /// Reset runs first so the caches exist, and a DbConnection then becomes the default
        /// backend.
        /// </summary>
        public SageConnection() {
            Reset();
            dbConnection = new com.elvanex.connection.DbConnection();
        }
        /// <summary>
        /// The from argument only counts on the first call after a Reset; later calls return that
        /// cached result whatever from is.
        /// </summary>
        public string[] getMappings(string from) {
            if (mappings == null) {
                mappings = CurrentConnection.getMappings(from);
            }
            return mappings;
        }
        public string getDefaultMapping(string from) {
            return defaultMapping;
        }
        /// <summary>
        /// Property for getting and setting the ArrayList of transformations
        /// </summary>
        public ArrayList Transformations {
            get {
                return transformations;
            }
            set {
                transformations = value;
            }
        }
        /// <summary>
        /// Assigning the same instance does nothing. Any other instance triggers Reset, so outside
        /// dummy mode nothing cached from the previous backend is served afterwards.
        /// </summary>
        public Connection CurrentConnection {
            get {
                return dbConnection;
            }
            set {
                if (dbConnection == value)
                    return;
                dbConnection = value;
                Reset();
            }
        }
        public bool Filter {
            get { return filterOn; }
            set { this.filterOn = value; }
        }
        /// <summary>
        /// Outside dummy mode, the library, description, relationship and unique-element tables,
        /// the filter list, the constraints and the transformations are replaced with empty ones.
        /// Headers, library names, URL cache, mappings and gene list are left null to be refilled
        /// on demand. filterNameTable is kept. In dummy mode only generateData runs, so the
        /// existing caches survive.
        /// </summary>
        public void Reset() {
            if (dummy) {
                generateData();
            }
            else {
                libNames = null;
                headers = null;
                descriptionCache = null;
                lastDescriptionCache = null;
                lastDescriptionDatabase = null;
                relationshipCache = null;                                
                cache = null;
                urlCache = null;
                libNames = null;
                hashOfTags = null;
                listOfUniqueElements = null;
                mappings = null;
                filterList = null;
                constraints = null;
                geneList = null;                
                cache = new Hashtable();
                descriptionCache = new Hashtable();
                relationshipCache = new Hashtable();
                listOfUniqueElements = new Hashtable();
                transformations = new ArrayList();
                filterList = new ArrayList();
                constraints = new Hashtable();
                if (currentConnection != null)
                    CurrentConnection.Flush();                
            }            
        }
        /// <summary>
        /// Drops only the URL cache here and asks the backend to flush; the library, description
        /// and relationship caches stay.
        /// </summary>
        public void Flush() {
            urlCache = null;
            CurrentConnection.Flush();
        }
        /// <summary>
        /// Looks up dbname, then id, in urlCache and returns a hit; otherwise it builds or fetches
        /// the URL and stores it. A null result is stored but reads back as a miss, so it is
        /// fetched again on the next call.
        /// </summary>
        public string getUrl(string id, string dbname) {
            if (urlCache == null)
                urlCache = new Hashtable();

            // Check the cache for previous request.
            if (urlCache.Contains(dbname)) {
                Hashtable urlDBHash = (Hashtable)urlCache[dbname];
                string url = (string)urlDBHash[id];

                if (url != null)
                    return url;
            }

            string urlResult = null;
            // "go" is answered here, not by the backend: the first three characters of the id are
            // replaced by an encoded "GO:" prefix, so id "GO:123" gives entry text "GO%3A123".
            if ("go".Equals(dbname)) {
                string urlBase = "http://www.godatabase.org/cgi-bin/amigo/go.cgi?action=query&view=query&query=";
                string urlEntrytext = @"GO%3A" + id.Substring(3);
                string urlPostfix = "&search_constraint=terms";
                string url = urlBase + urlEntrytext + urlPostfix;
                urlResult = url;
            } else {
                urlResult = dbConnection.getUrl(id, dbname);
            }
            // add the result to the url cache            
            if (!urlCache.ContainsKey(dbname)) {
                urlCache.Add(dbname, new Hashtable());
            }
            ((Hashtable)urlCache[dbname])[id] = urlResult;
            return urlResult;
        }
        public string[] getSelectionByDescription(string desc, string iddb) {
            return dbConnection.getSelectionByDescription(desc, iddb);
        }
        /// <summary>
        /// Answers each term from the cache for this database pair where it can and sends only the
        /// uncached terms to the backend. When the pair key is absent, every term is fetched and a
        /// new term table is stored under the key. Result arrays line up with terms: source, target
        /// and metric at index i belong to terms[i].
        /// </summary>
        public ComplexRelationship getRelationship(string[] terms, string primerdb, string targetdb) {
            string cachetag = primerdb + "%%" + targetdb;
            bool hasCachetag = false;
            if (relationshipCache.ContainsKey(cachetag)) {
                hasCachetag = true;
            }
            if (hasCachetag) {
                // check which terms are in the cache
                // for those which aren't, get the subset who aren't and put together x 2
                // first check that this terms is already there
                bool[] termIsNotInCache = new bool[terms.Length];
                Hashtable cache = (Hashtable)relationshipCache[cachetag];
                ComplexRelationship returnrel = new ComplexRelationship();
                returnrel.source = new string[terms.Length];
                returnrel.target = new string[terms.Length][];
                returnrel.sourceDatabase = primerdb;
                returnrel.targetDatabase = targetdb;
                Array.Copy(terms, 0, returnrel.source, 0, terms.Length);

                ArrayList termsWhichArentInCacheList = new ArrayList();
                for (int i = 0; i < terms.Length; i++) {
                    if (cache.ContainsKey(terms[i])) {
                        RelationshipCacheObject hit = (RelationshipCacheObject)cache[terms[i]];
                        if (hit.hasMetric) {
                            // The metric array is only created when a term carries a metric, so
                            // it stays null when none does.
                            if (returnrel.metric == null)
                                returnrel.metric = new double[terms.Length][];
                            returnrel.metric[i] = hit.metric;
                            returnrel.hasMetric = true;
                        }
                        returnrel.target[i] = hit.target;
                    } else {
                        termIsNotInCache[i] = true;
                        termsWhichArentInCacheList.Add(terms[i]);
                    }
                }
                // Every term was cached, so the assembled result is returned without a backend
                // call.
                if (termsWhichArentInCacheList.Count == 0) {
                    return returnrel;
                }
                // now call the backend
                string[] backendTermsArray = null;
                ComplexRelationship rel = null;
                // When no term was cached, the backend result replaces the assembled one as it
                // stands, keeping the backend's own source and metric arrays.
                if (termsWhichArentInCacheList.Count == terms.Length) {
                    backendTermsArray = terms;
                    rel = getTaggedRelationship(backendTermsArray, primerdb, targetdb);
                    returnrel = rel;
                } else {
                    // Partial hit: only the missing terms go to the backend, in order. Example:
                    // for terms [a, b, c] with only a cached, [b, c] is sent; backend target 0
                    // fills slot 1 and target 1 fills slot 2.
                    backendTermsArray = new string[termsWhichArentInCacheList.Count];
                    Array.Copy(termsWhichArentInCacheList.ToArray(), 0, backendTermsArray, 0, backendTermsArray.Length);
                    rel = getTaggedRelationship(backendTermsArray, primerdb, targetdb);
                    int countBackEnd = 0;
                    for (int i = 0; i < termIsNotInCache.Length; i++) {
                        if (termIsNotInCache[i]) {
                            returnrel.target[i] = rel.target[countBackEnd];
                            // The metric array is created by the first term that carries one.
                            if (rel.hasMetric) {
                                if (returnrel.metric == null)
                                    returnrel.metric = new double[terms.Length][];
                                returnrel.metric[i] = rel.metric[countBackEnd];
                                returnrel.hasMetric = true;
                            }
                            countBackEnd += 1;
                        }
                    }
                }
                // A term asked for twice is cached once.
                for (int i = 0; i < backendTermsArray.Length; i++) {
                    // An entry keeps a metric only when the backend result carried metrics, which
                    // is what the cached branch checks through hasMetric.
                    if (rel.hasMetric)
                        cache[backendTermsArray[i]] = new RelationshipCacheObject(rel.target[i], rel.metric[i]);
                    else
                        cache[backendTermsArray[i]] = new RelationshipCacheObject(rel.target[i]);
                }
                return returnrel;
            } else {
                // First request for this database pair: every term is fetched and a fresh term
                // table is stored. A repeated term overwrites its own entry rather than throwing.
                ComplexRelationship rel = getTaggedRelationship(terms, primerdb, targetdb);
                Hashtable cache = new Hashtable();
                for (int i = 0; i < terms.Length; i++) {
                    if (rel.hasMetric)
                        cache[terms[i]] = new RelationshipCacheObject(rel.target[i], rel.metric[i]);
                    else
                        cache[terms[i]] = new RelationshipCacheObject(rel.target[i]);
                }
                relationshipCache.Add(cachetag, cache);
                return rel;
            }
        }
        /// <summary>
        /// The backend's relationships for terms; targets in "go" get the GO: tag they lack.
        /// </summary>
        private ComplexRelationship getTaggedRelationship(string[] terms, string primerdb, string targetdb) {
            ComplexRelationship rel = dbConnection.getRelationship(terms, primerdb, targetdb);
            // add the GO: tag
            if (rel != null && targetdb.ToLower().Equals("go")) {
                for (int i = 0; i < rel.target.Length; i++) {
                    for (int j = 0; j < rel.target[i].Length; j++) {
                        if (rel.target[i][j].ToLower().StartsWith("go:")) {
                            // skip
                        } else if (rel.target[i][j].Length > 0) {
                            rel.target[i][j] = "GO:" + rel.target[i][j];
                        }
                    }
                }
            }
            return rel;
        }
        /// <param name="primerdb">db of primer ids</param>
        public ComplexRelationship getIdsForOntology(string[] ontologyTerms, string primerdb) {
            // Maps "go" terms to primerdb ids through the same cache as getRelationship.
            return getRelationship(ontologyTerms, "go", primerdb);
        }
        /// <param name="primerdb">db of primer ids</param>
        public ComplexRelationship getIdsForAnnotation(string[] annotations, string primerdb, string seconddb) {
            return getRelationship(annotations, primerdb, seconddb);
        }
        public ExperimentGroup[] getGroups() {
            return dbConnection.getGroups();
        }
        public Library[] getLibraryInfo(string[] ids) {
            return dbConnection.getLibraryInfo(ids);
        }

        /// <summary>
        /// Stores descriptions without overwriting, so an id that is already cached keeps its first
        /// description. ids and descriptions are read in parallel, so descriptions must be at least
        /// as long as ids.
        /// </summary>
        public void setDescriptions(string dbname, string[] ids, string[] descriptions) {
            lock (descriptionCache) {
                // Same database as the last call: lastDescriptionCache already points at its
                // table, so there is nothing to switch.
                if (dbname.Equals(lastDescriptionDatabase)) {
                } else if (!descriptionCache.ContainsKey(dbname)) {
                    lastDescriptionCache = new Hashtable();
                    lastDescriptionDatabase = dbname;
                    descriptionCache.Add(dbname, lastDescriptionCache);
                } else {
                    lastDescriptionCache = (Hashtable)descriptionCache[dbname];
                    lastDescriptionDatabase = dbname;
                }
                for (int i = 0; i < ids.Length; i++) {
                    if (!lastDescriptionCache.ContainsKey(ids[i]))
                        lastDescriptionCache.Add(ids[i], descriptions[i]);
                }
            }
        }
        /// <summary>
        /// Returns descriptions aligned with ids and fetches only the uncached ones, in one backend
        /// call. An id with no stored description gives null in its slot; a null answer from the
        /// backend makes the whole call return null.
        /// </summary>
        public string[] getDescriptions(string[] ids, string dbname) {
            ArrayList missingIds = new ArrayList();
            lock (descriptionCache) {
                if (dbname.Equals(lastDescriptionDatabase)) {
                } else if (!descriptionCache.ContainsKey(dbname)) {
                    lastDescriptionCache = new Hashtable();
                    lastDescriptionDatabase = dbname;
                    descriptionCache.Add(dbname, lastDescriptionCache);
                } else {
                    lastDescriptionCache = (Hashtable)descriptionCache[dbname];
                    lastDescriptionDatabase = dbname;
                }
                for (int i = 0; i < ids.Length; i++) {
                    if (!lastDescriptionCache.ContainsKey(ids[i]))
                        missingIds.Add(ids[i]);
                }
                if (missingIds.Count != 0) {
                    string[] temparray = new string[missingIds.Count];
                    Array.Copy(missingIds.ToArray(), 0, temparray, 0, temparray.Length);
                    string[] storethis = dbConnection.getDescriptionsFromIds(temparray, dbname);
                    if (storethis != null) {
                        // Backend answers are matched to temparray by index. Null, empty and
                        // one-character answers are not cached, so those ids read null now and are
                        // asked for again next time.
                        for (int i = 0; i < storethis.Length; i++)
                            if (storethis[i] != null && storethis[i].Length > 1 && !lastDescriptionCache.ContainsKey(temparray[i]))
                                lastDescriptionCache.Add(temparray[i], storethis[i]);
                    } else
                        return null;
                }
                string[] returninfo = new string[ids.Length];
                for (int i = 0; i < ids.Length; i++)
                    returninfo[i] = (string)lastDescriptionCache[ids[i]];
                return returninfo;
            }
        }
        /// <summary>
        /// Builds random values for 4 libraries of 3000 elements each and names the headers Data0
        /// to Data3, one per library.
        /// </summary>
        protected void generateData() {
            int numberOfElements = 3000;
            int numberOfLibraries = 4;
            double[][] element = new double[numberOfLibraries][];

            // initialize those we need
            for (int i = 0; i < numberOfLibraries; i++)
                element[i] = new double[numberOfElements];

            Random dr = new System.Random();
            for (int i = 0; i < numberOfElements; i++) {
                for (int j = 0; j < numberOfLibraries; j++)
                    element[j][i] = dr.NextDouble();
            }
            headers = new string[element.Length];
            for (int i = 0; i < headers.Length; i++)
                headers[i] = "Data" + (i);
        }
        public string[] Headers { get { return headers; } }
        /// <summary>
        /// Rebuilds the matrix for the current headers, so an earlier getData(libs) call or dummy
        /// mode must have set them.
        /// </summary>
        public Matrix getData() {
            return getData(Headers);
        }
        /// <summary>
        /// Property returns an array of unique genes. Each gene may occur multiple times within the Matrix
        /// </summary>
        public string[] Genes { get { return geneList; } }
        /// <summary>
        /// Returns experiments as rows and element ids as columns, or null when no column survives
        /// the name filter or the value filters. Uncached libraries are fetched first, then the
        /// matrix is filled with 0 for absent elements, filters mark columns to drop, and the
        /// matrix is rebuilt without them. All-experiment constraints, per-experiment constraints
        /// and transformations then run, in that order.
        /// </summary>
        public Matrix getData(string[] libs) {
            ArrayList hitlist = new ArrayList();
            ArrayList missedlist = new ArrayList();
            for (int i = 0; i < libs.Length; i++) {
                if (cache.ContainsKey(libs[i]))
                    hitlist.Add(libs[i]);
                else
                    missedlist.Add(libs[i]);
            }
            object[] hits = hitlist.ToArray();
            string[] hitlibs = new string[hits.Length];
            Array.Copy(hits, 0, hitlibs, 0, hitlibs.Length);
            object[] miss = missedlist.ToArray();
            string[] misslibs = new string[miss.Length];
            Array.Copy(miss, 0, misslibs, 0, misslibs.Length);
            // Only uncached libraries go to the backend; the tables come back in misslibs order
            // and are cached under those names.
            if (misslibs.Length != 0)
                hashOfTags = dbConnection.retrieve(misslibs, listOfUniqueElements);
            else
                hashOfTags = null;
            if (headers == null)
                headers = misslibs;
            for (int i = 0; i < misslibs.Length; i++) {
                if (!cache.ContainsKey(misslibs[i])) {
                    cache.Add(misslibs[i], hashOfTags[i]);
                    System.Console.WriteLine("Added {0} {1}", misslibs[i], i);
                }
            }
            // From here on, headers is the requested libs order, which fixes the row order of the
            // matrix.
            headers = libs;

            // Columns are every unique element id minus the names in filterNameTable; removing a
            // name that isn't present has no effect.
            Hashtable wantedHeaders = new Hashtable();
            foreach (string s in listOfUniqueElements.Keys)
                wantedHeaders.Add(s, null);
            // remove those not wanted
            foreach (string s in filterNameTable.Keys) {
                wantedHeaders.Remove(s);
            }
            if (wantedHeaders.Count == 0)
                return null;
            string[] names = new string[wantedHeaders.Count];
            double[,] values = new double[headers.Length,wantedHeaders.Count];
            // First pass fills values[experiment, element] with each library's value, leaving 0
            // where a library lacks the element; columns follow the enumeration order of
            // wantedHeaders.
            for (int h = 0; h < headers.Length; h++) {
                int counter = 0;
                Hashtable dt = (Hashtable)cache[headers[h]];
                ArrayList constraintList = (ArrayList)constraints[headers[h]];
                foreach (object o in wantedHeaders.Keys) {
                    string uid = (string)o;
                    names[counter] = uid;
                    double item = 0d;
                    if (dt.ContainsKey(uid)) {
                        item = 0d;
                        // why is necessary to catch this error when dealing with the same arrays ???! :)
                        try {
                            // Values are boxed, and unboxing must name the exact stored type, so a
                            // boxed int throws InvalidCastException here and is unboxed as int
                            // instead.
                            item = (double)dt[uid];
                        } catch (InvalidCastException) { 
							item = (int)dt[uid];
                        }
                        values[h, counter] = item;
                    }
                    counter++;
                }
            }

            // Here comes the filter step, unless Filter is off
            Matrix m = new PopulatedMatrix(values, values.GetLength(0), values.GetLength(1));
            // Statistics over the unfiltered matrix supply the row means and standard deviations,
            // and those of the whole matrix, that labelled filters use as thresholds.
            MatrixStats ms = m.Statistics;
            Hashtable ignoreGenes = new Hashtable();
            // Each filter is tried against each row, and any observation it rejects drops that
            // element's whole column. Action sets the scope: "All Experiments" and "All Genes"
            // reach every row, the two Gene actions work on the spread of each column, and any
            // other Action is an experiment name matched against headers[h].
            for (int h = 0; filterOn && h < values.GetLength(0); h++) {
                for (int fIdx = 0; fIdx < filterList.Count; fIdx++) {
                    FilterByValue fbv = (FilterByValue)filterList[fIdx];
                    bool doit = false; bool rowwise = false;
                    bool needsLabelComputing = false;
                    bool correctLib = true;

                    if (fbv.Action.Equals("All Experiments")) {
                        doit = true;
                        correctLib = true;
                    } else if (fbv.Action.Equals("All Genes")) {
                        doit = true;
                        correctLib = false;
                    } else if (fbv.Action.Equals("Gene Max-Min") || fbv.Action.Equals("Gene Max/Min")) {
                        doit = true;
                        rowwise = true;
                        correctLib = false;
                    } else {
                        correctLib = true;
                        if (headers[h].Equals(fbv.Action)) {
                            doit = true;
                        }
                    }
                    // A non-empty Label means the threshold fbv.Item is derived from statistics
                    // rather than used as set. The derived value is written into the shared filter
                    // object and stays there after this call.
                    if (fbv.Label == null || fbv.Label.Length == 0) {
                        needsLabelComputing = false;
                    } else {
                        needsLabelComputing = true;
                    }
                    // Row-scoped filters take their threshold from row h. Example: label
                    // "Mean+StdDev" with a row mean of 2.0 and a standard deviation of 0.5 sets
                    // Item to 2.5.
                    if (correctLib && needsLabelComputing) {
                        switch (fbv.Label) {
                            case "Mean":
                                fbv.Item = ms.getRowMeans()[h];
                                break;
                            case "Mean+StdDev":
                                fbv.Item = ms.getRowMeans()[h] + ms.getRowStdDevs()[h];
                                break;
                            case "Mean-StdDev":
                                fbv.Item = ms.getRowMeans()[h] - ms.getRowStdDevs()[h];
                                break;
                            case "Mean+2*StdDev":
                                fbv.Item = ms.getRowMeans()[h] + 2 * ms.getRowStdDevs()[h];
                                break;
                            case "Mean-2*StdDev":
                                fbv.Item = ms.getRowMeans()[h] - 2 * ms.getRowStdDevs()[h];
                                break;
                        }
                    }

                    if (doit) {
                        for (int j = 0; j < values.GetLength(1); j++) {
                            double currentObs = values[h, j];
                            if (rowwise) {
                                // The spread of a column is the same for every row, so the Gene
                                // actions are only checked while row 0 is handled. In double
                                // arithmetic, a column minimum of zero gives Infinity or NaN for
                                // Max/Min rather than throwing.
                                if (h == 0) {
                                    double fheader = values[h, j];
                                    if (fbv.Action.Equals("Gene Max-Min")) {
                                        fheader = ms.getColMaxs()[j] - ms.getColMins()[j];
                                    } else if (fbv.Action.Equals("Gene Max/Min")) {
                                        fheader = ms.getColMaxs()[j] / ms.getColMins()[j];
                                    }
                                    // we do the rowwise filters for the entire experiments
                                    
                                    if (!correctLib && needsLabelComputing) {
                                        switch (fbv.Label) {
                                            case "Mean":
                                                fbv.Item = ms.getMean();
                                                break;
                                            case "Mean+StdDev":
                                                fbv.Item = ms.getMean() + ms.getStdDev();
                                                break;
                                            case "Mean-StdDev":
                                                fbv.Item = ms.getMean() - ms.getStdDev();
                                                break;
                                            case "Mean+2*StdDev":
                                                fbv.Item = ms.getMean() + 2 * ms.getStdDev();
                                                break;
                                            case "Mean-2*StdDev":
                                                fbv.Item = ms.getMean() - 2 * ms.getStdDev();
                                                break;
                                        }
                                    }
                                    if (!fbv.filter(fheader)) {
                                        // ignore that gene from now on
                                        if (!ignoreGenes.ContainsKey(names[j]))
                                            ignoreGenes.Add(names[j], null);
                                    }
                                }
                            } else {
                                // "All Genes" filters use whole-matrix statistics; with no label
                                // none of these cases match, and Item stays as set.
                                if (!correctLib) {
                                    switch (fbv.Label) {
                                        case "Mean":
                                            fbv.Item = ms.getMean();
                                            break;
                                        case "Mean+StdDev":
                                            fbv.Item = ms.getMean() + ms.getStdDev();
                                            break;
                                        case "Mean-StdDev":
                                            fbv.Item = ms.getMean() - ms.getStdDev();
                                            break;
                                        case "Mean+2*StdDev":
                                            fbv.Item = ms.getMean() + 2 * ms.getStdDev();
                                            break;
                                        case "Mean-2*StdDev":
                                            fbv.Item = ms.getMean() - 2 * ms.getStdDev();
                                            break;
                                    }
                                }
                                if (!fbv.filter(currentObs)) {
                                    // ignore that gene from now on
                                    if (!ignoreGenes.ContainsKey(names[j]))
                                        ignoreGenes.Add(names[j], null);
                                }
                            }
                        }
                    }
                }
            }
            // Null when the filters dropped every column.
            if ((names.Length - ignoreGenes.Keys.Count) <= 0) {
                return null;
            }
            // Maps each new column index to its element id; the ContainsKey check means it is
            // filled while row 0 is built.
            Hashtable geneHash = new Hashtable();
            // Second pass copies only the kept columns, walking wantedHeaders in the same order as
            // the first pass, so counter lines up with the indexes in geneHash.
            values = new double[values.GetLength(0), names.Length - ignoreGenes.Keys.Count];
            for (int h = 0; h < headers.Length; h++) {
                int counter = 0;
                Hashtable dt = (Hashtable)cache[headers[h]];
                ArrayList constraintList = (ArrayList)constraints[headers[h]];
                foreach (object o in wantedHeaders.Keys) {
                    string uid = (string)o;
                    double item = 0d;
                    if (!ignoreGenes.ContainsKey(uid)) {
                        // Every kept gene is named, also one that the experiments asked for lack.
                        if (!geneHash.ContainsKey(counter))
                            geneHash.Add(counter, uid);
                        if (dt.ContainsKey(uid)) {
                            item = 0d;

                            // why is necessary to catch this error when dealing with the same arrays ???! :)
                            try {
                                item = (double)dt[uid];
                            }
                            catch (InvalidCastException) {
                                item = (int)dt[uid];
                            }
                        }
                        values[h, counter] = item;
                        counter++;
                    }
                }
            }
            m = new PopulatedMatrix(values, values.GetLength(0), values.GetLength(1));
            // Constraints under "All Experiments" run on every cell first, and each experiment's
            // own constraints then run on its row, so both can act on one value, in that order.
            ArrayList allconstraints = (ArrayList)constraints["All Experiments"];
            // check the constraints
            if (allconstraints != null) {
                for (int k = 0; k < allconstraints.Count; k++) {
                    ConstrainByValue cbv = (ConstrainByValue)allconstraints[k];
                    for (int h = 0; h < headers.Length; h++) {
                        for (int j = 0; j < m[h].Length; j++)
                            m[h][j] = cbv.constrain(m[h][j]);
                    }
                }
            }
            for (int h = 0; h < headers.Length; h++) {
                ArrayList constraintList = (ArrayList)constraints[headers[h]];
                if (constraintList != null) {
                    ConstrainByValue cbv;
                    for (int k = 0; k < constraintList.Count; k++) {
                        cbv = (ConstrainByValue)constraintList[k];
                        for (int j = 0; j < m[h].Length; j++)
                            m[h][j] = cbv.constrain(m[h][j]);
                    }
                }
            }

            // Transformations run in list order, each on the output of the one before; the result
            // can be a different Matrix object.
            if (transformations != null) {
                for (int zz = 0; zz < transformations.Count; zz++) {
                    MatrixTransformation mt = (MatrixTransformation)transformations[zz];
                    m = mt.transform(m);
                }
            }

            // geneList is indexed by column, so Genes names the columns of the matrix built here.
            geneList = new String[geneHash.Keys.Count];
            // convert the names            
            // convert the row-labels
            foreach (int a in geneHash.Keys) {
                geneList[a] = (string)geneHash[a];
            }

            // set the rownames and the headers
            m.RowNames = headers;
            m.Headers = geneList;
            return m;
        }
        /// <summary>
        /// Clears both the value filters and the excluded names; constraints and transformations
        /// stay.
        /// </summary>
        public void resetFilters() {
            filterList = new ArrayList();
            filterNameTable = new Hashtable();
        }
        /// <summary>
        /// Replaces the excluded names rather than adding to them; a name repeated in the array
        /// makes Hashtable.Add throw ArgumentException.
        /// </summary>
        public void addFilterNames(string[] names) {
            filterNameTable = new Hashtable();
            for (int i = 0; i < names.Length; i++)
                filterNameTable.Add(names[i], null);
        }
        /// <summary>
        /// The order follows hashtable enumeration, not the order in which the names were added.
        /// </summary>
        public string[] getFilterNames() {
            string[] names = new string[filterNameTable.Keys.Count];
            int z = 0;
            foreach (string s in filterNameTable.Keys)
                names[z++] = s;
            return names;
        }
        public void resetConstraints() {
            constraints = new Hashtable();
        }
        /// <summary>
        /// Filters run in the order added; getData takes each filter's scope from its Action.
        /// </summary>
        public void addFilter(string lib, Filter f) {
            filterList.Add(f);
        }
        /// <summary>
        /// Groups constraints by key: an experiment name for one row, or "All Experiments" for
        /// every row. Constraints under one key run in the order they were added.
        /// </summary>
        public void addConstraint(string lib, ConstrainByValue f) {
            ArrayList list;
            if (constraints.ContainsKey(lib))
                list = (ArrayList)constraints[lib];
            else {
                list = new ArrayList();
                constraints.Add(lib, list);
            }
            list.Add(f);
        }
        /// <summary>
        /// Closes the backend; the caches held here are left untouched.
        /// </summary>
        public void Close() {
            dbConnection.Close();
        }
        /// <summary>
        /// Property returns the Ids of the Libraries
        /// </summary>
        public string[] LibraryName {
            // Fetched from the backend on first read and cached until Reset.
            get {
                if (libNames == null)
                    libNames = dbConnection.retrieveLibraryNames();
                return libNames;
            }
        }

        #region Nested
        /// <summary>
        /// Storage Class for data in the cache
        /// </summary>
        private class RelationshipCacheObject {
            public string[] target;
            public bool hasMetric;
            /// <summary>
            /// Null when hasMetric is false.
            /// </summary>
            public double[] metric;
            public RelationshipCacheObject(string[] tt, double[] mm) {
                target = tt;
                metric = mm;
                hasMetric = true;
            }
            public RelationshipCacheObject(string[] tt) {
                target = tt;
                hasMetric = false;
            }
        }
        #endregion
    }
}
