/*
 * Loads expression values and gene annotations from delimited text files and serves them through
 * the Connection members. init first collects the row ids of the data file into geneNames and
 * uniqueGenes. It then either parses every annotation group at once into cacheTable
 * (ISAFFYANNOTATION), or reads descriptions now and loads single annotation types on demand
 * through getAnnotation and getAnnotationField. The annotation readers keep only ids already
 * present in uniqueGenes, so getGeneNames must run first. retrieve reads the numeric columns for
 * requested libraries, and getRelationship maps ids to annotation values or back through a reverse
 * table built from the last loaded annotation. parseAnnotationFileFirst rewrites the annotation
 * file into a tab-delimited buffer and repoints the connection's column settings at it, which
 * affects only annotation reads made after it.
 */
namespace com.elvanex.connection
{
    using System;
    using System.Collections;
    using System.Data.OleDb;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Globalization;
    using System.Runtime.Serialization;

    using com.elvanex.model;

    /// <summary>
    /// Fields marked NonSerialized (the lookup tables, geneNames, TypeMappings, LibraryNames,
    /// Idtype) are empty after deserialization; OnDeserialization clears isLoaded so the next init
    /// rebuilds what init itself fills from the files named in dataFileName and annotationFileName.
    /// </summary>
    [Serializable]
    public class TextDataConnection : Connection, IDeserializationCallback
    {
        /// <summary>
        /// Matches a comma only when an even number of double quotes follows it up to the end of
        /// the line, i.e. a comma outside any quoted field: in a,"b,c" only the first comma
        /// matches, because after the second one a single quote remains.
        /// </summary>
        public static Regex CVSREGEX = new Regex(",(?=(?:[^\"]*\"[^\"]*\")*(?![^\"]*\"))");

        /// <summary>
        /// Same outside-quotes rule as CVSREGEX, with a tab as the separator.
        /// </summary>
        public static Regex TABREGEX = new Regex("\t(?=(?:[^\"]*\"[^\"]*\")*(?![^\"]*\"))");

        /// <summary>
        /// Separator for multi-valued annotation cells in ISAFFYANNOTATION mode; a cell without
        /// "///" splits into a one-element array.
        /// </summary>
        public static Regex AFFYSPLIT = new Regex("///");

        /// <summary>
        /// Used by both annotation parsers; "a /// b" yields "a " and " b", and the callers trim
        /// each piece afterwards.
        /// </summary>
        public static string[] dalrizoStringSplit(string ss)
        {
            return AFFYSPLIT.Split(ss);
            
        }

        /// <summary>
        /// Data file: its id column gives geneNames and its numeric columns are read by retrieve.
        /// </summary>
        public string dataFileName;
        /// <summary>
        /// Annotation file read by getAnnotationField and the two parse methods;
        /// parseAnnotationFileFirst replaces it with the path of its buffer file.
        /// </summary>
        public string annotationFileName;
        [NonSerialized]
        protected Hashtable complexMapTable;
        [NonSerialized]
        protected Hashtable complexMappingFrequencyTable;

        /// <summary>
        /// Selects the parseDalrizoAnnotationFile path in init and makes the annotation parsers
        /// split cells on "///" instead of '|'.
        /// </summary>
        public bool ISAFFYANNOTATION = false;

        /// <summary>
        /// Splits a line on delimit but ignores delimiters between double quotes; the quotes stay
        /// in the fields. Example with ',': a,"b,c",d has commas at 1, 4 and 7, the one at 4 is
        /// inside quotes, so the result is a, "b,c" and d.
        /// </summary>
        public static string[] LineToArray(string line, char delimit)
        {
            char[] chala = line.ToCharArray();
            // Every quote flips the state, so a doubled quote inside a quoted field flips twice
            // and leaves the field open.
            bool inq = false;

            ArrayList tabIndices = new ArrayList();

            for (int j = 0; j < chala.Length; j++)
            {
                if (chala[j] == '"') {
                    if (inq)
                        inq = false;
                    else
                        inq = true;
                }else {

                    if(!inq && chala[j] == delimit) {
                        tabIndices.Add(j);
                    }
                }

            }

            // n delimiters outside quotes give n + 1 fields; an empty line yields one empty string
            // and a trailing delimiter yields a final empty field.
            string[] res = new string[tabIndices.Count + 1];

            int oida = 0;
            int myco = 0;

            foreach (int i in tabIndices) {

                res[myco++] = line.Substring(oida, i - oida);

                // The next field starts just after the delimiter, so the delimiter itself is never
                // part of a field.
                oida = i + 1;
                

            }

            // The text after the last counted delimiter, or the whole line when there was none.
            res[myco++] = line.Substring(oida);
         
            return res;

        }

        /// <summary>
        /// Header names of the data columns, filled by init in the non-affy path from DataColumns.
        /// </summary>
        [NonSerialized]
        public    string[] LibraryNames;
        /// <summary>
        /// Indices into ColumnNames of the numeric columns; init names the libraries from these.
        /// </summary>
        public    int[] DataColumns;
        /// <summary>
        /// Annotation type names; in the non-affy path entry i names AnnotationColumns[i], which is
        /// how getAnnotation finds the column for a type. The affy path fills it with group names
        /// instead.
        /// </summary>
        [NonSerialized]
        public string[] TypeMappings;
        /// <summary>
        /// Index of the id column, used for both the data file and the annotation file;
        /// parseAnnotationFileFirst sets it to 0.
        /// </summary>
        public int IdColumn;
        public int DescriptionColumn;
        /// <summary>
        /// Indices into ColumnNames of the annotation columns.
        /// </summary>
        public int[] AnnotationColumns;
        /// <summary>
        /// Header names; its length is the column count every row is checked against, in both
        /// files.
        /// </summary>
        public string[] ColumnNames;
        /// <summary>
        /// Maps an id to its description string.
        /// </summary>
        [NonSerialized]
        public Hashtable descriptionTable;
        [NonSerialized]
        protected Hashtable mappingTable;
        public string Species;
        [NonSerialized]
        public string Idtype;
        /// <summary>
        /// Ids in order of first appearance in the data file; if set before init, getGeneNames uses
        /// it instead of reading the data file. retrieve takes row ids from it by position.
        /// </summary>
        [NonSerialized]
        public string[] geneNames;
        /// <summary>
        /// Set of known ids, used as a filter so that only ids present in the data file receive
        /// annotations or descriptions.
        /// </summary>
        [NonSerialized]
        public Hashtable uniqueGenes;
        /// <summary>
        /// Guards init so the files are read once; it is reset on deserialization and on read
        /// errors in the helpers.
        /// </summary>
        protected bool isLoaded = false;

        /// <summary>
        /// The plain Split calls use every char here, while the quote-aware LineToArray calls and
        /// the id cut use only the first one.
        /// </summary>
        public char[] columnDelimiter = { '\t' };

        /// <summary>
        /// When true, the first line of every file read here is discarded as a header.
        /// </summary>
        public bool HasHeader = true;

        public bool hasMapping = false;
        /// <summary>
        /// Controls whether descriptions are read and whether a Description column is produced by
        /// the parse methods.
        /// </summary>
        public bool hasDescription = false;
        public bool hasData = false;
        public bool hasId = false;

        /// <summary>
        /// Single-slot cache of the annotation type last loaded by getAnnotation; getRelationship
        /// and constructReverseTable read currentAnnotationTable after it.
        /// </summary>
        [NonSerialized]
        protected string currentAnnotationName;
        [NonSerialized]
        protected Hashtable currentAnnotationTable;

        /// <summary>
        /// Maps an annotation value to the ids carrying it, for the type named in reverseType.
        /// </summary>
        [NonSerialized]
        protected Hashtable reverseTable;
        [NonSerialized]
        protected string reverseType = null;
        /// <summary>
        /// Maps each annotation group name to its id table; filled by parseDalrizoAnnotationFile
        /// and checked first by getAnnotation.
        /// </summary>
        [NonSerialized]
        protected Hashtable cacheTable;

        /// <summary>
        /// Forces the next init to reload, since the NonSerialized tables came back empty.
        /// </summary>
        public void OnDeserialization(object o)
        {
            isLoaded = false;
        }

        public TextDataConnection()
        {

        }

        /// <summary>
        /// Builds uniqueGenes and geneNames from the id column of the data file, keeping the first
        /// row of each id.
        /// </summary>
        public void getGeneNames()
        {

            // Preset ids are only deduplicated into uniqueGenes; the values stored here are null,
            // not positions, and geneNames is left as given.
            if (geneNames != null) {
                uniqueGenes = new Hashtable();
                for (int j = 0; j < geneNames.Length; j++) {
                    if(!uniqueGenes.ContainsKey(geneNames[j]))
                        uniqueGenes.Add(geneNames[j], null);
                }
                return;
            }

            string fileName = dataFileName;

            uniqueGenes = new Hashtable();

            int colNo = ColumnNames.Length;

            StreamReader sr = null;

            bool processNextLine = true;

            int linePosition = 0;
            try {
                sr = File.OpenText(fileName);

                //header stuff

                string currentLine;

                // The header line is read and thrown away.
                if (HasHeader)
                    currentLine = sr.ReadLine();

                while (processNextLine) {

                    currentLine = sr.ReadLine();
                    linePosition++;
                    // Reading stops at the first empty line as well as at end of file, so rows
                    // after a blank line are never seen.
                    if (currentLine == "" || currentLine == null)
                        processNextLine = false;
                    else {

                        ArrayList data = new ArrayList();

                        // Quotes are not honoured here, so a quoted field holding the delimiter
                        // changes the column count and the row is reported and skipped.
                        string[] line = currentLine.Split(columnDelimiter);

                        if (line.Length != colNo)
                            Console.WriteLine("Error on line " + linePosition);
                        else {

                            string element = line[IdColumn];

                            // A repeated id adds nothing, so uniqueGenes.Count stays equal to the
                            // next free position.
                            if (uniqueGenes.ContainsKey(element))
                                continue;

                            // The stored value is the zero-based order in which this id first
                            // appeared; geneNames is filled by that index below.
                            uniqueGenes.Add(element, uniqueGenes.Count);
                        }



                    }
                }

                sr.Close();


                geneNames = new string[uniqueGenes.Keys.Count];

                foreach (string s in uniqueGenes.Keys) {
                    // Each id goes back into the slot of its first appearance, so
                    // geneNames follows file order rather than Hashtable order.
                    geneNames[(int)uniqueGenes[s]] = s;
                }
            }
            catch (Exception e) {
                // On failure geneNames keeps its previous value and uniqueGenes holds whatever was
                // read; isLoaded is cleared.
                Console.WriteLine("error initialising get gene names");
                Console.WriteLine(e.StackTrace);

                if (sr != null)
                    sr.Close();


                isLoaded = false;
                return;
            }
        }

        /// <summary>
        /// Loads the table for one annotation type into currentAnnotationTable, from cacheTable if
        /// present, else by reading its column from the annotation file.
        /// </summary>
        protected void getAnnotation(String annotationName)
        {


            // A repeated request for the current type returns without rereading anything.
            if (annotationName.Equals(currentAnnotationName))
                return;

            // After parseDalrizoAnnotationFile every annotation type is already held in cacheTable,
            // so no file is read again.
            if (cacheTable != null) {
                if (cacheTable.ContainsKey(annotationName)) {
                    currentAnnotationName = annotationName;
                    currentAnnotationTable = (Hashtable)cacheTable[annotationName];
                    return;
                }
            }


            currentAnnotationTable = new Hashtable();

            int columnNumber = -1;

            // Linear search; the first matching type name decides the column.
            for (int i = 0; i < TypeMappings.Length; i++) {

                if (annotationName.Equals(TypeMappings[i])) {

                    columnNumber = AnnotationColumns[i];
                    break;
                }
            }


            // A type with no annotation column gets an identity table if it is the id type (each
            // id maps to a one-element array of itself); any other name leaves an empty table, so
            // later lookups find nothing.
            if (columnNumber == -1) {

                currentAnnotationName = annotationName;

                if (Idtype.Equals(annotationName)) {

                    for (int i = 0; i < geneNames.Length; i++)
                        currentAnnotationTable.Add(geneNames[i], new string[] { geneNames[i] });

                }
                return;
            } else {
                // Fills currentAnnotationTable in place with '|'-split arrays.
                getAnnotationField(annotationFileName, columnNumber, currentAnnotationTable, true);
            }

            currentAnnotationName = annotationName;
            return;
        }

        /// <summary>
        /// Reads the description column into descriptionTable as plain strings.
        /// </summary>
        protected void getDescriptions()
        {
            // With the isLoaded guard, descriptions are read only during the first init.
            if (isLoaded)
                return;

            if (!hasDescription)
                return;

            descriptionTable = new Hashtable();
            getAnnotationField(annotationFileName, DescriptionColumn, descriptionTable, false);

        }

        /// <summary>
        /// Reads one column of fileName into bufferTable as id to value, for ids in uniqueGenes
        /// only, storing a trimmed string or, with secondSplit, an array split on '|'.
        /// </summary>
        protected void getAnnotationField(string fileName, int colNo, Hashtable bufferTable, bool secondSplit)
        {

            StreamReader sr = null;

            int colNumber = ColumnNames.Length;

            bool processNextLine = true;
            int linePosition = 0;

            try {
                sr = File.OpenText(fileName);

                //header stuff

                string currentLine;
                if (HasHeader)
                    currentLine = sr.ReadLine();

                while (processNextLine) {

                    currentLine = sr.ReadLine();
                    linePosition++;
                    if (currentLine == "" || currentLine == null)
                        processNextLine = false;
                    else {
                        ArrayList data = new ArrayList();

                        string[] line = currentLine.Split(columnDelimiter);

                        if (line.Length != colNumber)
                            Console.WriteLine("Error on line " + linePosition);
                        else {

                            string element = line[IdColumn];

                            // Requires uniqueGenes to be built already; ids absent from the data
                            // file are ignored.
                            if (!uniqueGenes.ContainsKey(element)) {
                                continue;
                            }

                            if (bufferTable.ContainsKey(element))
                                continue;

                            // Cells that are empty after trimming are skipped, so such ids get no
                            // entry at all.
                            string content = line[colNo].Trim();

                            if (content == null)
                                continue;

                            if (content.Length == 0)
                                continue;

                            if (secondSplit) {
                                // Example: "A | B|C" becomes A, B and C after the split and trim.
                                string[] b = content.Split('|');
                                for (int i = 0; i < b.Length; i++)
                                    b[i] = b[i].Trim();
                                // A repeated id is skipped above, so the first row for an id
                                // wins.
                                bufferTable.Add(element, b);
                            } else {
                                bufferTable.Add(element, content);
                            }
                        }
                    }
                }

                sr.Close();


            }
            catch (Exception e) {
                Console.WriteLine("error initialising get gene names");
                Console.WriteLine(e.StackTrace);

                if (sr != null)
                    sr.Close();

                isLoaded = false;
                return;
            }
        }
        /// <summary>
        /// Backing store for mappings; null means rebuild on the next read.
        /// </summary>
        protected string[] internalMappings;
        /// <summary>
        /// The id column name followed by the annotation column names, built from the current
        /// column settings when first read.
        /// </summary>
        protected string[] mappings {

            get {
                if (internalMappings == null) {

                    internalMappings = new string[AnnotationColumns.Length + 1];
                    internalMappings[0] = ColumnNames[IdColumn];
                    for (int i = 0; i < AnnotationColumns.Length; i++)
                        internalMappings[i + 1] = ColumnNames[AnnotationColumns[i]];
                }
                return internalMappings;
            }
        }
        /// <summary>
        /// Loads ids, then annotations and descriptions, once per load state.
        /// </summary>
        public void init()
        {

            if (isLoaded)
                return;

            // Must come before the annotation readers because they filter rows by uniqueGenes.
            getGeneNames();

            if (ISAFFYANNOTATION) {

                // This path does not assign LibraryNames or Idtype, so Idtype has to be set
                // beforehand; it is used as the first column name of the result.
                parseDalrizoAnnotationFile();

            } else {


                getDescriptions();
                // Each annotation type is named by its column header.
                TypeMappings = new string[AnnotationColumns.Length];

                for (int i = 0; i < AnnotationColumns.Length; i++)
                    TypeMappings[i] = ColumnNames[AnnotationColumns[i]];

                LibraryNames = new string[DataColumns.Length];

                for (int i = 0; i < LibraryNames.Length; i++)
                    LibraryNames[i] = ColumnNames[DataColumns[i]];

                Idtype = ColumnNames[IdColumn];

                // Cleared so mappings is rebuilt from the columns now in force.
                internalMappings = null;
            }

            // Set even when a helper caught an error and cleared isLoaded, so later calls do not
            // retry the reads.
            isLoaded = true;
        }

        /// <summary>
        /// Reads the whole annotation file once, groups annotation columns by header name, and
        /// fills one id table per group in cacheTable plus descriptionTable, then sets TypeMappings
        /// and internalMappings to the group names.
        /// </summary>
        public void parseDalrizoAnnotationFile()
        {

            StreamReader sr = null;
            int[] fo = null;
            int fo2 = 0;
            int startPos = 0;

            descriptionTable = new Hashtable();
            cacheTable = new Hashtable();

            string[] annotationColumnNames = null;

            try {
                sr = File.OpenText(annotationFileName);


                int colNumber = ColumnNames.Length;

                bool processNextLine = true;

                Hashtable mappingTypes = new Hashtable();

                ArrayList mappList2 = new ArrayList();

                int m;

                // Headers are trimmed and unquoted before grouping; any header starting with "gene
                // ontology" in any case becomes "go", so several such columns share one group.
                // Equal names also share a group.
                for (m = 0; m < AnnotationColumns.Length; m++) {

                    string res = ColumnNames[AnnotationColumns[m]];
                    res = res.Trim();
                    res = res.Trim(new char[] { '"'});
                    if (res.ToLower().StartsWith("gene ontology"))
                        res = "go";
                    if (!mappingTypes.ContainsKey(res))
                        mappingTypes.Add(res, new ArrayList());
                    ((ArrayList)mappingTypes[res]).Add(AnnotationColumns[m]);

                }


                // Mapcolno[g] lists the source columns of group g, in AnnotationColumns order.
                int[][] Mapcolno = new int[mappingTypes.Keys.Count][];

                int hi = 0;

                string[] mapNames = new string [mappingTypes.Keys.Count];
                
                if (hasDescription)
                    annotationColumnNames = new string[mappingTypes.Keys.Count + 2];
                else
                    annotationColumnNames = new string[mappingTypes.Keys.Count + 1];

                // Groups are numbered in Hashtable enumeration order, so group order need not
                // follow column order.
                foreach (string nu in mappingTypes.Keys) {


                    mapNames[hi] = nu;
                    ArrayList ss = (ArrayList)mappingTypes[nu];

                    Mapcolno[hi] = new int[ss.Count];
                    int gi = 0;

                    foreach (int ui in ss)
                        Mapcolno[hi][gi++] = ui;

                    hi++;

                }

                // Result layout: position 0 is the id type, 1..n the group names, and with
                // descriptions a final "Description"; fo[g] = g + 1 points each group at its name.
                annotationColumnNames[0] = Idtype;

                fo = new int[mapNames.Length];

                for (int i = 0; i < mapNames.Length; i++) {
                    fo[i] = i + 1;
                    annotationColumnNames[i + 1] = mapNames[i];
                }

                if (hasDescription) {
                    annotationColumnNames[mapNames.Length + 1] = "Description";
                    fo2 = annotationColumnNames.Length - 1;
                }


                // One id table per group, filled row by row below.
                Hashtable[] bufferTable = new Hashtable[Mapcolno.Length];

                for (int i = 0; i < bufferTable.Length; i++)
                    bufferTable[i] = new Hashtable();

                int linePosition = 0;

                try {
                    //header stuff

                    string currentLine;


                    if (HasHeader)
                        currentLine = sr.ReadLine();

                    while (processNextLine) {




                        currentLine = sr.ReadLine();
                        linePosition++;
                       

                        if (currentLine == "" || currentLine == null)
                            processNextLine = false;
                        else {

                            #region longoption

                            string[] line = null;
                            string element = null;

                            // With the id in the first column it is cut at the first delimiter, so
                            // the full line is split only for ids that are kept; an id containing
                            // the delimiter or a line with no delimiter breaks this.
                            if (IdColumn == 0) {
                                element = currentLine.Substring(0, currentLine.IndexOf(columnDelimiter[0]));
                                element = element.Trim();
                                // Surrounding quotes are removed so ids match uniqueGenes.
                                if (element.StartsWith("\"")) {

                                    element = element.Trim(new char[] { '"' });

                                }
                                
                            } else {

                                line = LineToArray(currentLine, columnDelimiter[0]);
                                element = line[IdColumn];
                               
                                element = element.Trim();
                                if (element.StartsWith("\"")) {

                                    element = element.Trim(new char[] { '"' });
                                   
                                }
                            }




                            // Only rows whose id is known from the data file are parsed any
                            // further.
                            if (uniqueGenes.ContainsKey(element))
                            {
                                if (linePosition == 14291)
                                    Console.WriteLine("woof");

                                // With the id in column 0 the line is still unsplit here, and it
                                // is split on columnDelimiter.
                                if (line == null)
                                    line = LineToArray(currentLine, columnDelimiter[0]);

                                // Rows longer than expected are reported but still used; shorter
                                // ones are reported and skipped because their column indices could
                                // be out of range.
                                if (line.Length != colNumber)
                                    Console.WriteLine("Error on line " + linePosition);
                                if (line.Length < colNumber)
                                    continue;

                                // For each group, the values of all its columns are collected into
                                // one array for the id.
                                for (int i = 0; i < Mapcolno.Length; i++) {


                                    bool hasWritten = true;

                                    ArrayList parsedValues = new ArrayList();


                                    for (int j = 0; j < Mapcolno[i].Length; j++) {

                                        string res = line[Mapcolno[i][j]];



                                        string[] rr = null;

                                        if (ISAFFYANNOTATION) {

                                            rr = dalrizoStringSplit(res);

                                            for (int asi = 0; asi < rr.Length; asi++) {

                                                if (rr[asi] != null) {
                                                    // Text from the first "//" on is dropped. Example: "
                                                    // 6412 // translation " keeps "6412".
                                                    int eff = rr[asi].IndexOf("//");

                                                    if(eff != -1)
                                                        rr[asi] = rr[asi].Substring(0, eff);

                                                    rr[asi] = rr[asi].Trim();

                                                    if (rr[asi].StartsWith("\"")) {

                                                        rr[asi] = rr[asi].Trim(new char[] { '"' });

                                                    }


                                                    // Entries starting with "---" become null and are
                                                    // left out below.
                                                    if (rr[asi].StartsWith("---")) {
                                                        rr[asi] = null;
                                                    } else {
                                                        if (mapNames[i].Equals("go")) {
                                                            // GO numbers are zero-padded to seven digits: "6412"
                                                            // becomes "GO:0006412".
                                                            rr[asi] = "GO:" + rr[asi].PadLeft(7, '0');

                                                        }
                                                    }

                                                }
                                            }
                                        } else {
                                            // Outside affy mode values are split on '|' and kept
                                            // untrimmed.
                                            rr = res.Split("|".ToCharArray());
                                        }

                                        if (rr != null) {

                                            for (int asi = 0; asi < rr.Length; asi++) {

                                                if (rr[asi] != null) {

                                                    if (hasWritten) {
                                                        hasWritten = false;

                                                    }
                                                    parsedValues.Add(rr[asi]);
                                                }
                                            }



                                        }



                                    }
                                    string[] parsedArray = new string[parsedValues.Count];
                                    Array.Copy(parsedValues.ToArray(), parsedArray, parsedArray.Length);
                                    try
                                    {
                                        // A repeated id makes Add throw; the exception is
                                        // swallowed, so the first row of an id wins.
                                        bufferTable[i].Add(element, parsedArray);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }


                                if (hasDescription) {
                                    // The description is stored as it appears in the split line,
                                    // quotes and spaces included; a repeated id again keeps the
                                    // first.
                                    string res = line[DescriptionColumn];

                                    try
                                    {
                                        descriptionTable.Add(element, res);
                                    }
                                    catch (Exception)
                                    {

                                    }
                                }

                            }

                            #endregion

                        }
                    }
                }
                catch (Exception e) {
                    // A read error ends the loop, but the tables built so far are still published
                    // below.
                    Console.WriteLine(e);
                }
                sr.Close();

                
                cacheTable = new Hashtable();

                // Each group name maps to its id table, which getAnnotation then uses without
                // reading the file.
                for (int i = 0; i < fo.Length; i++)
                    cacheTable.Add(annotationColumnNames[fo[i]], bufferTable[i]);

                TypeMappings = new string[fo.Length];

                for (int i = 0; i < fo.Length; i++)
                    TypeMappings[i] = annotationColumnNames[fo[i]];

                // mappings becomes the id type followed by the group names.
                internalMappings = new string[TypeMappings.Length + 1];
                internalMappings[0] = Idtype;
                Array.Copy(TypeMappings, 0, internalMappings, 1, TypeMappings.Length);


            }
            catch (Exception e) {
                Console.WriteLine(e);
                if(sr != null)
                    sr.Close();
            }

        }

        /// <summary>
        /// Rewrites the annotation file into a tab-delimited buffer with one column per group
        /// (grouping as in parseDalrizoAnnotationFile), then points the connection at the buffer so
        /// getAnnotationField can read it with plain tab splits.
        /// </summary>
        public void parseAnnotationFileFirst()
        {

            // The buffer lives in a tmp folder under the start directory and is overwritten on
            // each call.
            string tmpFolder = com.seqexpress.util.SeqExpressDefaults.StartDirectory + @"\tmp";
            if (!Directory.Exists(tmpFolder))
                Directory.CreateDirectory(tmpFolder);

            string bufferFileName = tmpFolder + @"\annotationbuffer.txt";
            StreamWriter sw = null;
            StreamReader sr = null;
            int[] fo = null;
            int fo2 = 0;
            int startPos = 0;
            string[] annotationColumnNames = null;

            try {

                sw = File.CreateText(bufferFileName);
                sr = File.OpenText(annotationFileName);

                int colNumber = ColumnNames.Length;


                bool processNextLine = true;

                Hashtable mappingTypes = new Hashtable();

                ArrayList mappList2 = new ArrayList();

                int m;

                for (m = 0; m < AnnotationColumns.Length; m++) {

                    string res = ColumnNames[AnnotationColumns[m]];
                    res = res.Trim();
                    res = res.Trim(new char[] { '"'});

                    if(res.ToLower().StartsWith("gene ontology"))
                        res = "go";

                    if (!mappingTypes.ContainsKey(res))
                        mappingTypes.Add(res, new ArrayList());
                    ((ArrayList)mappingTypes[res]).Add(AnnotationColumns[m]);

                }


                int[][] Mapcolno = new int[mappingTypes.Keys.Count][];

                int hi = 0;

                string[] mapNames = new string[mappingTypes.Keys.Count];

                if (hasDescription)
                    annotationColumnNames = new string[mappingTypes.Keys.Count + 2];
                else
                    annotationColumnNames = new string[mappingTypes.Keys.Count + 1];



                foreach (string nu in mappingTypes.Keys)
                {


                    mapNames[hi] = nu;
                    ArrayList ss = (ArrayList)mappingTypes[nu];

                    Mapcolno[hi] = new int[ss.Count];
                    int gi = 0;

                    foreach (int ui in ss)
                        Mapcolno[hi][gi++] = ui;

                    hi++;

                }

                // Header row: id type, group names, then Description when enabled.
                sw.Write(Idtype);

                annotationColumnNames[0] = Idtype;
                fo = new int[mapNames.Length];

                for (int i = 0; i < mapNames.Length; i++)
                {
                    fo[i] = i + 1;
                    annotationColumnNames[i + 1] = mapNames[i];
                }

                if (hasDescription)
                {
                    annotationColumnNames[mapNames.Length + 1] = "Description";
                    fo2 = annotationColumnNames.Length -1;
                }


                foreach (string ss in mapNames)
                {

                    sw.Write("\t" + ss );

                }

                if (hasDescription)
                    sw.Write("\tDescription");


                sw.Write(Environment.NewLine);

                int linePosition = 0;

                try {
                    //header stuff

                    string currentLine;


                    if (HasHeader)
                        currentLine = sr.ReadLine();

                    while (processNextLine) {




                        currentLine = sr.ReadLine();
                        linePosition++;
                        if (currentLine == "" || currentLine == null)
                            processNextLine = false;
                        else {

                            #region longoption

                            string[] line = null;
                            string element = null;

                            if (IdColumn == 0) {
                                element = currentLine.Substring(0, currentLine.IndexOf(columnDelimiter[0]));
                                element = element.Trim();
                                if (element.StartsWith("\"")) {

                                    element = element.Trim(new char[] { '"' });
                                    
                                }
                                
                            } else {
                                line = LineToArray(currentLine, columnDelimiter[0]);
                                element = line[IdColumn];

                                element = element.Trim();
                                if (element.StartsWith("\"")) {

                                    element = element.Trim(new char[] { '"' });
                                   
                                }
                            }

                            if (uniqueGenes.ContainsKey(element))
                            {






                                if (linePosition == 14291)
                                    Console.WriteLine("woof");

                                if (line == null)
                                    line = LineToArray(currentLine, columnDelimiter[0]);

                                if (line.Length != colNumber)
                                    Console.WriteLine("Error on line " + linePosition);
                                if (line.Length < colNumber)
                                    continue;

                                // Each kept row: id, one tab-separated cell per group, optional
                                // description.
                                sw.Write(element);
                                for (int i = 0; i < Mapcolno.Length; i++) {

                                    sw.Write("\t");


                                    bool hasWritten = true;

                                    for (int j = 0; j < Mapcolno[i].Length; j++) {

                                        string res = line[Mapcolno[i][j]];

                                        string[] rr = null;

                                        if (ISAFFYANNOTATION) {

                                            rr = dalrizoStringSplit(res);

                                            for (int asi = 0; asi < rr.Length; asi++) {

                                                if (rr[asi] != null) {
                                                    int eff = rr[asi].IndexOf("//");

                                                    if (eff != -1)
                                                        rr[asi] = rr[asi].Substring(0, eff);

                                                    rr[asi] = rr[asi].Trim();
                                                    if (rr[asi].StartsWith("\"")) {

                                                        rr[asi] = rr[asi].Trim(new char[] { '"' });

                                                    }



                                                    if (rr[asi].StartsWith("---")) {
                                                        rr[asi] = null;
                                                    } else {
                                                        if (mapNames[i].Equals("go")) {
                                                            rr[asi] = "GO:" + rr[asi].PadLeft(7, '0');

                                                        }
                                                    }

                                                }
                                            }
                                        } else {
                                            rr = res.Split("|".ToCharArray());
                                        }

                                        if (rr != null) {

                                            for (int asi = 0; asi < rr.Length; asi++) {

                                                if (rr[asi] != null) {

                                                    if (hasWritten) {
                                                        hasWritten = false;

                                                    } else {
                                                        // Values in a cell are joined by " | ";
                                                        // getAnnotationField splits on '|' and trims, so "A
                                                        // | B" reads back as A and B.
                                                        sw.Write(" | ");
                                                    }
                                                    sw.Write(rr[asi]);
                                                }
                                            }
                                            
                                        }

                                    }
                                }


                                if (hasDescription) {
                                    sw.Write("\t");
                                    string res = line[DescriptionColumn];
                                    // The description is written unchanged, so a value holding a
                                    // tab or line break changes the buffer's layout.
                                    sw.Write(res);
                                }

                                sw.Write(Environment.NewLine);

                            }

                            #endregion

                        }
                    }
                }
                catch (Exception e) {
                    Console.WriteLine(e);
                }

                sr.Close();
                annotationFileName = bufferFileName;
            }
            catch (Exception e) {
                Console.WriteLine(e);
                if (sr != null)
                    sr.Close();
            }

            if (sw != null) {
                sw.Flush();
                sw.Close();
            }

            // From here on the id is column 0, groups are columns 1..n, the description is last
            // and the delimiter is a tab, matching the buffer just written.
            annotationFileName = bufferFileName;
            AnnotationColumns = fo;
            IdColumn = startPos;
            ColumnNames = annotationColumnNames;
            if (hasDescription)
                DescriptionColumn = fo2;
            // Changes the existing array in place, so any other holder of the same array sees the
            // tab too.
            columnDelimiter[0] = '\t';

        }

        /// <summary>
        /// Returns one table per requested library, mapping each row id to its parsed value, in the
        /// order of libs; returns null on error.
        /// </summary>
        public Hashtable[] retrieve(string[] libs,Hashtable listOfUniqueElements)
        {
            StreamReader streamr = null;
            try{
                init();
                Hashtable[] tables = new Hashtable[libs.Length];

                streamr = File.OpenText(dataFileName);

                string currentLine;

                if (HasHeader)
                    currentLine = streamr.ReadLine();

                bool[] getRawData = new bool[ColumnNames.Length];

                // libPositions[j] is the column whose header equals libs[j]; a name matching no
                // column leaves 0, so its values come from column 0.
                int[] libPositions = new int[libs.Length];
                for (int i = 0; i < getRawData.Length; i++) {

                    bool gg = false;
                    bool yy = false;

                    for (int k = 0; k < DataColumns.Length; k++) {
                        if (DataColumns[k] == i) {
                            gg = true;
                            break;
                        }
                    }


                    for (int j = 0; j < libs.Length; j++) {
                        if (libs[j].Equals(ColumnNames[i])) {
                            yy = true;
                            libPositions[j] = i;
                            break;
                        }
                    }

                    if (yy == true && gg == true)
                        getRawData[i] = true;
                }


                // A copy of the current format with '.' as decimal separator, tried before the
                // current culture.
                NumberFormatInfo ni =(NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
                ni.NumberDecimalSeparator = ".";

                    for (int i = 0; i < tables.Length; i++)
                        tables[i] = new Hashtable();


                    bool goOn = true;

                int linePosition = 0;
                int tableLocation = 0;

                // Counting the header makes linePosition the 1-based line number in the file.
                if (HasHeader)
                    linePosition++;

                int colNo = ColumnNames.Length;

                string element = "none";
                Hashtable readIds = new Hashtable();


                while (goOn) {

                    currentLine = streamr.ReadLine();

                    linePosition++;


                    if (currentLine == "" || currentLine == null)
                        goOn = false;
                    else {
                       
                        string[] line = currentLine.Split(columnDelimiter);

                        // Rows of the wrong width are reported and take no geneNames slot.
                        if (line.Length != colNo)
                            Console.WriteLine("Error on line " + linePosition);
                        else if (!readIds.ContainsKey(line[IdColumn])) {
                            readIds.Add(line[IdColumn], null);

                            // Row ids come from geneNames by position, so the data file must be
                            // read in the same order and with the same header setting as
                            // getGeneNames, which also keeps only the first row of a repeated id.
                            element = geneNames[tableLocation++];

                            // Ids already in the caller's listOfUniqueElements get the first free
                            // numeric suffix: with X and X.1 present, the row is stored as X.2.
                            // The set is extended, so repeated calls keep names distinct.
                            if (!listOfUniqueElements.ContainsKey(element)) {
                                listOfUniqueElements.Add(element, null);
                            }
                            else {
                                int ii = 1;
                                bool goOn2 = true;
                                while (goOn2) {

                                    if (!listOfUniqueElements.ContainsKey(element + "." + ii))
                                        goOn2 = false;
                                    else
                                        ii++;
                                }

                                element = element + "." + ii;

                                listOfUniqueElements.Add(element, null);

                            }


                            for (int j = 0; j < libs.Length; j++) {


                                double d = 0;



                                int pos = libPositions[j];

                                try {

                                    // Empty cells stay 0. A cell failing both parses also becomes
                                    // 0; in a culture whose decimal separator is a comma, "1,5"
                                    // fails the first parse and reads as 1.5 in the second.
                                    if (line[pos] != null && line[pos].Length > 0)
                                        if (!double.TryParse(line[pos], NumberStyles.Float, ni, out d)) {
                                            if (!double.TryParse(line[pos], out d))
                                                d = 0.0;
                                        }
                                }
                                catch (Exception) {
                                    object ee = "none";

                                    try {

                                        if (pos >= 0 && pos < line.Length)
                                            ee = line[pos];
                                    }
                                    catch (Exception) {

                                    }

                                    Console.WriteLine("Error on line {0} column {1} with {2}",linePosition,pos,ee);
                                    // normaly an NA
                                }

                                // Stored under the possibly suffixed name.
                                tables[j].Add(element, d);

                            }
                        }



                    }
                }


                streamr.Close();
                return tables;
            }
            catch (Exception e)
            {
                Console.WriteLine("error in retriving using textdataconnection");
                if (streamr != null)
                    streamr.Close();
                Console.WriteLine(e.StackTrace);
                return null;
            }
        }
        /// <summary>
        /// Filled only by the non-affy init path.
        /// </summary>
        public string[] retrieveLibraryNames()
        {
            init();
            return LibraryNames;
        }
        /// <summary>
        /// This connection offers no experiment groups and returns null.
        /// </summary>
        public ExperimentGroup[] getGroups()
        {
            return null;
        }
        /// <summary>
        /// Returns one entry per id, null where no description exists or when descriptions are
        /// disabled.
        /// </summary>
        public string[] getDescriptionsFromIds(string[] ids, string dbname)
        {
            init();

            string[] descriptions = new string[ids.Length];

            if (hasDescription) {
                for (int i = 0; i < ids.Length; i++) {
                    if (descriptionTable.ContainsKey(ids[i]))
                        descriptions[i] = descriptionTable[ids[i]].ToString();

                }
            }

            return descriptions;
        }

        /// <summary>
        /// Case-insensitive substring search over descriptions; an empty search string matches
        /// every entry. Result order follows Hashtable enumeration; null when descriptions are
        /// disabled.
        /// </summary>
        public string[] getSelectionByDescription(string desc, string iddb)
        {
            init();

            ArrayList foundids = new ArrayList();

            string toSearch = desc.ToLower();

            if (hasDescription) {

                foreach (string s1 in descriptionTable.Keys) {


                    string s2 = descriptionTable[s1].ToString();


                    if (s2.ToLower().IndexOf(toSearch) != -1) {

                        foundids.Add(s1);


                    }

                }

                string[] rt = new string[foundids.Count];

                Array.Copy(foundids.ToArray(), 0, rt, 0, rt.Length);

                return rt;

            } else
                return null;
        }
        /// <summary>
        /// Maps ids from primerdb to targetdb: from the id type to an annotation type by direct
        /// lookup, or from an annotation type back to ids through the reverse table; any other pair
        /// gives null. Unknown ids get empty arrays. It does not call init.
        /// </summary>
        public ComplexRelationship getRelationship(string[] ids, string primerdb, string targetdb)
        {
            ComplexRelationship rt = new ComplexRelationship();
            rt.sourceDatabase = primerdb;
            rt.targetDatabase = targetdb;
            rt.hasMetric = false;

            rt.source = new string[ids.Length];
            rt.target = new string[ids.Length][];

            if (primerdb.Equals(Idtype)) {

                getAnnotation(targetdb);

                for (int i = 0; i < ids.Length; i++) {

                    rt.source[i] = ids[i];

                    try {
                        rt.target[i] = (string[])currentAnnotationTable[ids[i]];


                        if (rt.target[i] == null)
                            rt.target[i] = new string[0];


                    } catch (Exception)
                    {
                        rt.target[i] = new string[0];
                    }
                }

                return rt;

            } else if (targetdb.Equals(ColumnNames[IdColumn])) {

                // The reverse table is built from currentAnnotationTable, so the matching
                // annotation must be loaded first.
                getAnnotation(primerdb);

                constructReverseTable(primerdb );

                for (int i = 0; i < ids.Length; i++) {

                    rt.source[i] = ids[i];

                    try {
                        rt.target[i] = (string[])reverseTable[ids[i]];
                        if (rt.target[i] == null)
                            rt.target[i] = new string[0];
                    }
                    catch (Exception) {
                        rt.target[i] = new string[0];
                    }

                }
                
                return rt;

            } else {
                return null;
            }
        }

        /// <summary>
        /// Inverts currentAnnotationTable: {A: [x, y], B: [x]} becomes {x: [A, B], y: [A]}, with id
        /// order following enumeration. It is rebuilt only when dbname differs from the last type
        /// inverted.
        /// </summary>
        protected void constructReverseTable(string dbname)
        {

            if (dbname.Equals(reverseType))
                return;

            reverseType = dbname;

            reverseTable = new Hashtable();

            Hashtable tmpTable = new Hashtable();

            Hashtable uniqueTable = currentAnnotationTable;


            foreach (string elem in uniqueTable.Keys) {


                string[] values = (string[])uniqueTable[elem];

                foreach (string value in values) {

                    if (!tmpTable.ContainsKey(value))
                        tmpTable.Add(value, new ArrayList());

                    ((ArrayList)tmpTable[value]).Add(elem);

                }

            }

            foreach (string elem in tmpTable.Keys) {

                ArrayList temp = (ArrayList)tmpTable[elem];

                string[] valueses = new string[temp.Count];

                Array.Copy(temp.ToArray(), 0, valueses, 0, valueses.Length);

                reverseTable.Add(elem, valueses);

            }
        }

        /// <summary>
        /// Each id becomes a Library named after itself and tagged with the id column name.
        /// </summary>
        public Library[] getLibraryInfo(string[] ids)
        {
            init();
            Library[] rt = new Library[ids.Length];

            for (int i = 0; i < ids.Length; i++) {

                rt[i] = new Library();
                rt[i].id = ids[i];
                rt[i].name = ids[i];
                rt[i].dbname = ColumnNames[IdColumn];

            }


            return rt;
        }

        /// <summary>
        /// No URLs are provided; the result is always null.
        /// </summary>
        public string getUrl(string id, string dbname)
        {
            init();
            return null;
        }

        /// <summary>
        /// The argument is not used; the same list is returned for any source.
        /// </summary>
        public string[] getMappings(string from)
        {
            init();
            return mappings;
        }

        /// <summary>
        /// Complex mappings are not offered: empty table here and false below.
        /// </summary>
        public Hashtable getComplexMapping()
        {
            return new Hashtable();
        }

        public bool UseComplexMapping()
        {
            return false;
        }

        /// <summary>
        /// Nothing is buffered, so Flush and Close do nothing.
        /// </summary>
        public void Flush()
        {
        }

        public void Close()
        {
        }

        /// <summary>
        /// Sample setup: a comma-delimited annotation file with quoted headers, parsed in affy mode
        /// with preset ids so no data file is read.
        /// </summary>
        public static void aMain(string[] args) {

            string[] file ={"\"Probe Set ID\"",
"\"GeneChip Array\"",
"\"Species Scientific Name\"",
"\"Annotation Date\"",
"\"Sequence Type\"",
"\"Sequence Source\"",
"\"Transcript ID(Array Design)\"",
"\"Target Description\"",
"\"Representative Public ID\"",
"\"Archival UniGene Cluster\"",
"\"UniGene ID\"",
"\"Genome Version\"",
"\"Alignments\"",
"\"Gene Title\"",
"\"Gene Symbol\"",
"\"Chromosomal Location\"",
"\"Unigene Cluster Type\"",
"\"Ensembl\"",
"\"Entrez Gene\"",
"\"SwissProt\"",
"\"EC\"",
"\"OMIM\"",
"\"RefSeq Protein ID\"",
"\"RefSeq Transcript ID\"",
"\"FlyBase\"",
"\"AGI\"",
"\"WormBase\"",
"\"MGI Name\"",
"\"RGD Name\"",
"\"SGD accession number\"",
"\"Gene Ontology Biological Process\"",
"\"Gene Ontology Cellular Component\"",
"\"Gene Ontology Molecular Function\"",
"\"Pathway\"",
"\"Protein Families\"",
"\"Protein Domains\"",
"\"InterPro\"",
"\"Trans Membrane\"",
"\"QTL\"",
"\"Annotation Description\"",
"\"Annotation Transcript Cluster\"",
"\"Transcript Assignments\"",
"\"Annotation Notes\""};



            string annotationFileName = @"c:\CDF\YG_S98_annot.csv";
            string[] ColumnNames = file;

            string Idtype = "woof";

            int IdColumn = 0;
            
            // Columns 1, 2, 3 and 33 each form their own group, while 30 to 32 all start with
            // "Gene Ontology" and merge into "go", giving five groups; column 7 supplies
            // descriptions.
            int[] AnnotationColumns = { 1,2,3,30,31,32,33 };
            int DescriptionColumn = 7;


            TextDataConnection connection = new TextDataConnection();

            connection.annotationFileName = annotationFileName;

            connection.IdColumn = IdColumn;
            connection.AnnotationColumns = AnnotationColumns;

            connection.DescriptionColumn = DescriptionColumn;

            connection.hasMapping = true;
            connection.hasDescription = true;
            connection.hasId = true;
            connection.Species = "none";
         
            connection.Idtype = Idtype;
            connection.ColumnNames = ColumnNames;

            connection.ISAFFYANNOTATION = true;
            connection.HasHeader = true;
            connection.columnDelimiter = new char[] { ',' };


            // Preset ids make getGeneNames only fill uniqueGenes, so just annotation rows with
            // these ids are kept.
            connection.geneNames = new string[] { "10012_at",
"10013_at",
"10014_at",
"10015_at",
"10016_at",
"10017_at",
"10018_at",
"10019_at",
"10020_at",
"10021_at",
"10022_at",
"10023_at",
"10024_at",
"10025_at",
"10026_at",
"10027_at",
"10028_at",
"10029_at",
"10030_at",
"10031_at",
"10032_at",
"10033_at",
"10034_at",
"10035_at" };

            // Runs getGeneNames and then parseDalrizoAnnotationFile, since ISAFFYANNOTATION is
            // set.
            connection.init();

        }

    }




}
