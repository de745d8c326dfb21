/*
 * Reads a GEO SOFT text file in one pass inside the constructor and exposes the entities it found
 * as typed arrays. parseIt classifies each line by its first character: '^' opens a new entity,
 * '!' sets an attribute on the current one, '#' describes a table column, and any other character
 * starts a table line. The parsing state lives in locals of parseIt (current type, current object,
 * accepted-row counter), and the matching addTo, addHeaderTo or addDataTo method updates the
 * current Parsed object. After reading, each Parsed object is converted to its public type and
 * grouped into six arrays, and samples are linked to the series that list them.
 */
using System;
using System.Collections;
using System.IO;
namespace com.elvanex.geo
{
    public class GEOParser
    {
        /// <summary>
        /// getType returns UNKNOWN for any entity name that matches none of the six prefixes in
        /// entityTypes, so a '^SUBMITTER' line, for example, yields UNKNOWN.
        /// </summary>
        public enum GEOType
        {
            SERIES = 0,
            PLATFORM = 1,
            SAMPLE = 2,
            SUBMITTER = 3,
            DATABASE = 4,
            DATASET = 5,
            SUBSET = 6,
            UNKNOWN = 7
        }
        /// <summary>
        /// Filled at the end of parseIt, in file order within each type; they stay null when the
        /// one-argument constructor finds no file.
        /// </summary>
        public GEOSample[] Samples;
        public GEOSeries[] Series;
        public GEOPlatform[] Platforms;
        public GEODatabase[] Databases;
        public GEODataset[] Datasets;
        public GEOSubset[] Subsets;
        /// <summary>
        /// parseIt classifies lines by these leading characters; a line starting with any other
        /// character is treated as a table line.
        /// </summary>
        private char entity_indicator_char = '^';
        private char entity_attribute_char = '!';
        private char data_header_char = '#';
        /// <summary>
        /// getType checks each index against a fixed enum value (0 SERIES through 5 SUBSET), so the
        /// order of this array must match those checks.
        /// </summary>
        private string[] entityTypes = new string[]
        {
            "SERIES",
            "PLATFORM",
            "SAMPLE",
            "DATABASE",
            "DATASET",
            "SUBSET"
        };
        /// <summary>
        /// Master switch for table lines: when false, no sample, platform or dataset rows are
        /// stored, but attributes and '#' column descriptions are still read. Parsing runs inside
        /// the constructor, so changing this afterwards has no effect on the results.
        /// </summary>
        public bool PARSEDATA = true;
        /// <summary>
        /// Per-type switches for table rows, set only by the four-argument constructor and
        /// consulted only while PARSEDATA is true.
        /// </summary>
        private bool PARSEPLATFORM = true;
        private bool PARSESAMPLE = true;
        private bool PARSEDATASET = true;
        /// <summary>
        /// Unlike the other constructors, this one treats a missing file as no error: it returns,
        /// and every result array stays null.
        /// </summary>
        public GEOParser(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return;
            }
            this.parseIt(fileName);
        }
        /// <summary>
        /// PARSEDATA is assigned before parseIt because parsing happens right here and reads the
        /// flag on every table line.
        /// </summary>
        public GEOParser(string fileName, bool parseD)
        {
            if (!File.Exists(fileName))
            {
                throw new Exception("no file");
            }
            this.PARSEDATA = parseD;
            this.parseIt(fileName);
        }
        /// <summary>
        /// All three per-type flags must be assigned before parseIt, which reads them for each
        /// table line.
        /// </summary>
        public GEOParser(string fileName, bool parsePlatform, bool parseSample, bool parseDataset)
        {
            if (!File.Exists(fileName))
            {
                throw new Exception("no file");
            }
            this.PARSEDATASET = parseDataset;
            this.PARSEPLATFORM = parsePlatform;
            this.PARSESAMPLE = parseSample;
            this.parseIt(fileName);
        }
        /// <summary>
        /// Drops the leading '^', upper-cases the rest and compares it against entityTypes by
        /// prefix. For example, '^sample = S1' becomes 'SAMPLE = S1', which starts with 'SAMPLE'
        /// and yields SAMPLE. Because matching is by prefix, any text after the entity name is
        /// ignored.
        /// </summary>
        public GEOParser.GEOType getType(string line)
        {
            string text = line.Substring(1).ToUpper();
            if (text.ToUpper().StartsWith(this.entityTypes[0]))
            {
                return GEOParser.GEOType.SERIES;
            }
            if (text.ToUpper().StartsWith(this.entityTypes[1]))
            {
                return GEOParser.GEOType.PLATFORM;
            }
            if (text.ToUpper().StartsWith(this.entityTypes[2]))
            {
                return GEOParser.GEOType.SAMPLE;
            }
            if (text.ToUpper().StartsWith(this.entityTypes[3]))
            {
                return GEOParser.GEOType.DATABASE;
            }
            if (text.ToUpper().StartsWith(this.entityTypes[4]))
            {
                return GEOParser.GEOType.DATASET;
            }
            if (text.ToUpper().StartsWith(this.entityTypes[5]))
            {
                return GEOParser.GEOType.SUBSET;
            }
            return GEOParser.GEOType.UNKNOWN;
        }
        /// <summary>
        /// Splits a 'key = value' line at its first '=' only, so values may themselves contain '=';
        /// both parts are trimmed. For 'Sample_title = a = b' it returns 'Sample_title' and 'a =
        /// b'. A line with no '=' gives a one-element array, so reading index 1 throws
        /// IndexOutOfRangeException, which the addTo and addHeaderTo callers catch.
        /// </summary>
        protected string[] stripLine(string line)
        {
            string[] array = new string[2];
            array = line.Split(new char[]
            {
                '='
            }, 2);
            array[0] = array[0].Trim();
            array[1] = array[1].Trim();
            return array;
        }
        /// <summary>
        /// Finds the column holding row identifiers in a tab-separated header: the first field
        /// equal to 'id' or 'id_ref', ignoring case. 'VALUE\tID_REF' gives 1. A header without
        /// either name, or with fewer than two fields, gives 0, so the first column is used.
        /// </summary>
        protected int getIdCol(string line)
        {
            string[] array = line.Split(new char[]
            {
                '\t'
            });
            if (array == null || array.Length < 2)
            {
                return 0;
            }
            int result = 0;
            for (int i = 0; i < array.Length; i++)
            {
                if (array[i].ToLower().Equals("id") || array[i].ToLower().Equals("id_ref"))
                {
                    return i;
                }
            }
            return result;
        }
        /// <summary>
        /// Handles one tab-separated sample table line. When dataLineNo is 0, the line is the
        /// column header and its fields become headerList. Later rows become one double per column
        /// except nameCol, packed without gaps, and the nameCol field goes to rowNames. With
        /// nameCol 0, 'p1\t2.5\t\t3' adds [2.5, NaN, 3] and 'p1'. The method returns true only when
        /// it stored something, and only then does parseIt advance its row counter.
        /// </summary>
        protected bool addDataToGEOSample(string line, ParsedGEOSample current, int dataLineNo, int nameCol)
        {
            string[] array = line.Split(new char[]
            {
                '\t'
            });
            if (array == null || array.Length < 2)
            {
                return false;
            }
            if (dataLineNo == 0)
            {
                // A new list is created here, so column names gathered from earlier '#' lines are
                // replaced, while libraryInfoList keeps its entries.
                current.headerList = new ArrayList();
                for (int i = 0; i < array.Length; i++)
                {
                    current.headerList.Add(array[i]);
                }
                return true;
            }
            bool flag = false;
            // One slot fewer than the field count, because the name column holds no number.
            double[] array2 = new double[array.Length - 1];
            int num = 0;
            for (int i = 0; i < array.Length; i++)
            {
                // Trimming happens before both parsing and storing, so row names are stored
                // without surrounding whitespace.
                array[i] = array[i].Trim();
                if (i != nameCol)
                {
                    try
                    {
                        array2[num] = double.Parse(array[i]);
                        flag = true;
                    }
                    catch (Exception)
                    {
                        // A cell that fails to parse, including an empty one, is stored as NaN.
                        // The row stays aligned.
                        array2[num] = double.NaN;
                    }
                    // num advances only for value columns, which keeps array2 free of a gap where
                    // the name column was.
                    num++;
                }
            }
            // A row whose value cells all fail to parse is dropped entirely and does not count as
            // a data row.
            if (flag)
            {
                current.data.Add(array2);
                current.rowNames.Add(array[nameCol]);
            }
            return flag;
        }
        /// <summary>
        /// Handles one dataset table line. The header row is accepted without being stored. Data
        /// rows put field 0 in RowList, field 1 in AnnotationList and the numbers from field 2
        /// onward in DataList, which keeps the three lists index-aligned. For 'r1\tg1\t5.2\tnull'
        /// it adds [5.2, NaN], 'r1' and 'g1'. Row and annotation fields are stored untrimmed.
        /// </summary>
        protected bool addDataToGEODataset(string line, ParsedGEODataset current, int dataLineNo)
        {
            string[] array = line.Split(new char[]
            {
                '\t'
            });
            if (array == null || array.Length < 2)
            {
                return false;
            }
            if (dataLineNo == 0)
            {
                return true;
            }
            bool flag = false;
            // Values start at field 2, so a line with exactly two fields gets an empty array; flag
            // then stays false and the line is dropped.
            double[] array2 = new double[array.Length - 2];
            for (int i = 2; i < array.Length; i++)
            {
                try
                {
                    // TryParse reports unreadable text by returning false rather than throwing, so
                    // the NaN branch here handles those cells.
                    if (!double.TryParse(array[i], out array2[i - 2]))
                    {
                        array2[i - 2] = double.NaN;
                    }
                    else
                    {
                        flag = true;
                    }
                }
                catch (Exception)
                {
                    array2[i - 2] = double.NaN;
                }
            }
            if (flag)
            {
                current.DataList.Add(array2);
                current.RowList.Add(array[0]);
                current.AnnotationList.Add(array[1]);
            }
            return flag;
        }
        /// <summary>
        /// Handles one platform table line. Row 0 replaces HeaderList with its fields, discarding
        /// names from '#' lines. Later rows are kept as raw string arrays, with no numeric
        /// conversion.
        /// </summary>
        protected bool addDataToGEOPlatform(string line, ParsedGEOPlatform current, int dataLineNo)
        {
            string[] array = line.Split(new char[]
            {
                '\t'
            });
            if (array == null || array.Length < 2)
            {
                return false;
            }
            if (dataLineNo == 0)
            {
                current.HeaderList = new ArrayList();
                for (int i = 0; i < array.Length; i++)
                {
                    current.HeaderList.Add(array[i]);
                }
                return true;
            }
            bool flag = true;
            if (flag)
            {
                // A row is kept only when its field count equals the header's. A mismatched row is
                // reported on the console with the row counter and returns false, so it is not
                // counted.
                if (array.Length != current.HeaderList.Count)
                {
                    Console.WriteLine("error at line " + dataLineNo);
                    return false;
                }
                current.DataList.Add(array);
            }
            return flag;
        }
        /// <summary>
        /// Records a '#name = description' column line: the name goes to headerList and the
        /// description to libraryInfoList. A description of zero or one character is replaced by
        /// the name. If stripLine throws because there is no '=', both lists receive their current
        /// count as text (for example '3' when three entries exist), so every '#' line still adds
        /// one entry to each list.
        /// </summary>
        protected void addHeaderToGEOSample(string line, ParsedGEOSample current)
        {
            try
            {
                string[] array = this.stripLine(line);
                current.headerList.Add(array[0]);
                if (array[1] != null && array[1].Length > 1)
                {
                    current.libraryInfoList.Add(array[1]);
                }
                else
                {
                    current.libraryInfoList.Add(array[0]);
                }
            }
            catch (Exception)
            {
                current.headerList.Add(current.headerList.Count.ToString());
                current.libraryInfoList.Add(current.libraryInfoList.Count.ToString());
            }
        }
        /// <summary>
        /// Same scheme as addHeaderToGEOSample, writing to HeaderList and LibraryInfoList; row 0 of
        /// the platform table later replaces HeaderList.
        /// </summary>
        protected void addHeaderToGEOPlatform(string line, ParsedGEOPlatform current)
        {
            try
            {
                string[] array = this.stripLine(line);
                current.HeaderList.Add(array[0]);
                if (array[1] != null && array[1].Length > 1)
                {
                    current.LibraryInfoList.Add(array[1]);
                }
                else
                {
                    current.LibraryInfoList.Add(array[0]);
                }
            }
            catch (Exception)
            {
                current.HeaderList.Add(current.HeaderList.Count.ToString());
                current.LibraryInfoList.Add(current.LibraryInfoList.Count.ToString());
            }
        }
        /// <summary>
        /// Same scheme for datasets. Because addDataToGEODataset never stores its header row, these
        /// '#' lines are the only column names a dataset keeps.
        /// </summary>
        protected void addHeaderToGEODataset(string line, ParsedGEODataset current)
        {
            try
            {
                string[] array = this.stripLine(line);
                current.HeadersList.Add(array[0]);
                if (array[1] != null && array[1].Length > 1)
                {
                    current.LibraryList.Add(array[1]);
                }
                else
                {
                    current.LibraryList.Add(array[0]);
                }
            }
            catch (Exception)
            {
                current.HeadersList.Add(current.HeadersList.Count.ToString());
                current.LibraryList.Add(current.LibraryList.Count.ToString());
            }
        }
        /// <summary>
        /// Maps one 'key = value' series line to a field. The entity line itself arrives as 'SERIES
        /// = id' and sets Id; that key is compared ignoring case, while the others must match
        /// exactly. Repeatable keys such as descriptions, sample ids and keywords append to lists,
        /// and single-valued keys overwrite, so the last occurrence wins. Lines without '=' are
        /// dropped by the empty catch.
        /// </summary>
        protected void addToGEOSeries(string line, ParsedGEOSeries current)
        {
            try
            {
                string[] array = this.stripLine(line);
                if (array[0].ToUpper().Equals("SERIES"))
                {
                    current.Id = array[1];
                }
                else if (array[0].Equals("Series_title"))
                {
                    current.Title = array[1];
                }
                else if (array[0].Equals("Series_type"))
                {
                    current.Type = array[1];
                }
                else if (array[0].Equals("Series_description"))
                {
                    current.DescriptionList.Add(array[1]);
                }
                else if (array[0].Equals("Series_sample_id"))
                {
                    current.sampleList.Add(array[1]);
                }
                else if (array[0].Equals("Series_keyword"))
                {
                    current.KeywordList.Add(array[1]);
                }
                else if (array[0].Equals("Series_author"))
                {
                    current.Author = array[1];
                }
                else if (array[0].Equals("Series_pubmed_id"))
                {
                    current.Pubmed_id = array[1];
                }
                else if (array[0].Equals("Series_web_link"))
                {
                    current.Web_link = array[1];
                }
                else
                {
                    // Unrecognised keys are kept in order as key/value pairs rather than
                    // discarded.
                    current.BagList.Add(new DictionaryEntry(array[0], array[1]));
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Same mapping scheme for samples, but the keys up to Sample_tag_count are matched by
        /// prefix, so a key such as 'Sample_organism_ch1' also sets Organism. The keys after that
        /// need exact matches.
        /// </summary>
        protected void addToGEOSample(string line, ParsedGEOSample current)
        {
            try
            {
                string[] array = this.stripLine(line);
                if (array[0].ToUpper().Equals("SAMPLE"))
                {
                    current.Id = array[1];
                }
                else if (array[0].StartsWith("Sample_title"))
                {
                    current.Title = array[1];
                }
                else if (array[0].StartsWith("Sample_type"))
                {
                    current.ArrayType = array[1];
                }
                else if (array[0].StartsWith("Sample_organism"))
                {
                    current.Organism = array[1];
                }
                else if (array[0].StartsWith("Sample_series_id"))
                {
                    current.SeriesId.Add(array[1]);
                }
                else if (array[0].StartsWith("Sample_description"))
                {
                    current.DescriptionList.Add(array[1]);
                }
                else if (array[0].StartsWith("Sample_target_source2"))
                {
                    current.Target_source2 = array[1];
                }
                else if (array[0].StartsWith("Sample_target_source"))
                {
                    current.Target_source = array[1];
                }
                else if (array[0].StartsWith("Sample_platform_id"))
                {
                    current.Platform_id = array[1];
                }
                else if (array[0].StartsWith("Sample_anchor"))
                {
                    current.Anchor = array[1];
                }
                else if (array[0].StartsWith("Sample_tag_count"))
                {
                    // A count that int.Parse rejects throws into the outer catch, so the line is
                    // ignored and Tag_count keeps its previous value.
                    current.Tag_count = int.Parse(array[1]);
                }
                else if (array[0].Equals("Sample_lot_batch"))
                {
                    current.Lot_batch = array[1];
                }
                else if (array[0].Equals("Sample_keyword"))
                {
                    current.KeywordList.Add(array[1]);
                }
                else if (array[0].Equals("Sample_author"))
                {
                    current.Author = array[1];
                }
                else if (array[0].Equals("Sample_pubmed_id"))
                {
                    current.Pubmed_id = array[1];
                }
                else if (array[0].Equals("Sample_web_link"))
                {
                    current.Web_link = array[1];
                }
                else
                {
                    // Any sample key not matched above is kept in BagList as a key/value pair.
                    current.BagList.Add(new DictionaryEntry(array[0], array[1]));
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Platform attributes: the first five keys match by prefix and the rest exactly; the
        /// 'PLATFORM = id' entity line sets Id.
        /// </summary>
        protected void addToGEOPlatform(string line, ParsedGEOPlatform current)
        {
            try
            {
                string[] array = this.stripLine(line);
                if (array[0].ToUpper().Equals("PLATFORM"))
                {
                    current.Id = array[1];
                }
                else if (array[0].StartsWith("Platform_title"))
                {
                    current.Title = array[1];
                }
                else if (array[0].StartsWith("Platform_type"))
                {
                    current.Type = array[1];
                }
                else if (array[0].StartsWith("Platform_organism"))
                {
                    current.Organism = array[1];
                }
                else if (array[0].StartsWith("Platform_description"))
                {
                    current.DescriptionList.Add(array[1]);
                }
                else if (array[0].Equals("Platform_keyword"))
                {
                    current.KeywordList.Add(array[1]);
                }
                else if (array[0].Equals("Platform_author"))
                {
                    current.Author = array[1];
                }
                else if (array[0].Equals("Platform_pubmed_id"))
                {
                    current.Pubmed_id = array[1];
                }
                else if (array[0].Equals("Platform_web_link"))
                {
                    current.Web_link = array[1];
                }
                else
                {
                    // Unmatched platform keys are preserved in BagList, as for series and samples.
                    current.BagList.Add(new DictionaryEntry(array[0], array[1]));
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Database attributes match by prefix except database_ref. With no bag on this type,
        /// unrecognised keys are ignored.
        /// </summary>
        protected void addToGEODatabase(string line, ParsedGEODatabase current)
        {
            try
            {
                string[] array = this.stripLine(line);
                if (array[0].ToUpper().Equals("DATABASE"))
                {
                    current.Id = array[1];
                }
                else if (array[0].StartsWith("database_name"))
                {
                    current.Name = array[1];
                }
                else if (array[0].StartsWith("database_institute"))
                {
                    current.Institute = array[1];
                }
                else if (array[0].StartsWith("database_web_link"))
                {
                    current.WebLink = array[1];
                }
                else if (array[0].StartsWith("database_email"))
                {
                    current.Email = array[1];
                }
                else if (array[0].Equals("database_ref"))
                {
                    current.Reference = array[1];
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Dataset attributes; unknown keys are discarded, since this type has no bag. The two
        /// numeric fields fall back to a default value instead of dropping the line.
        /// </summary>
        protected void addToGEODataset(string line, ParsedGEODataset current)
        {
            try
            {
                string[] array = this.stripLine(line);
                if (array[0].ToUpper().Equals("DATASET"))
                {
                    current.Id = array[1];
                }
                else if (array[0].StartsWith("dataset_completeness"))
                {
                    current.Completeness = array[1];
                }
                else if (array[0].StartsWith("dataset_description"))
                {
                    current.Description = array[1];
                }
                else if (array[0].StartsWith("dataset_experiment_type"))
                {
                    current.ArrayTypeLabel = array[1];
                }
                else if (array[0].StartsWith("dataset_maximum_probes"))
                {
                    try
                    {
                        current.MaximumProbes = int.Parse(array[1]);
                    }
                    catch (Exception)
                    {
                        // -1 marks a maximum-probes value that is not an integer.
                        current.MaximumProbes = -1;
                    }
                }
                else if (array[0].Equals("dataset_order"))
                {
                    current.Order = array[1];
                }
                else if (array[0].Equals("dataset_organism"))
                {
                    current.Organism = array[1];
                }
                else if (array[0].Equals("dataset_platform"))
                {
                    current.PlatformId = array[1];
                }
                else if (array[0].Equals("dataset_reference_series"))
                {
                    current.SeriesId = array[1];
                }
                else if (array[0].Equals("dataset_title"))
                {
                    current.Title = array[1];
                }
                else if (array[0].Equals("dataset_total_samples"))
                {
                    try
                    {
                        current.TotalSamples = int.Parse(array[1]);
                    }
                    catch (Exception)
                    {
                        // A total-samples value that does not parse becomes 0.
                        current.TotalSamples = 0;
                    }
                }
                else if (array[0].Equals("dataset_update_date"))
                {
                    current.UpdateDate = array[1];
                }
                else if (array[0].Equals("dataset_value_type"))
                {
                    current.ValueType = array[1];
                }
                else if (array[0].Equals("dataset_probe_type"))
                {
                    current.ProbeType = array[1];
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Subset attributes, all matched by prefix; the sample ids are kept as the raw value
        /// string in SampleLine, without splitting.
        /// </summary>
        protected void addToGEOSubset(string line, ParsedGEOSubset current)
        {
            try
            {
                string[] array = this.stripLine(line);
                if (array[0].ToUpper().Equals("SUBSET"))
                {
                    current.Id = array[1];
                }
                else if (array[0].StartsWith("subset_dataset_id"))
                {
                    current.DatasetId = array[1];
                }
                else if (array[0].StartsWith("subset_description"))
                {
                    current.Description = array[1];
                }
                else if (array[0].StartsWith("subset_sample_id"))
                {
                    current.SampleLine = array[1];
                }
                else if (array[0].StartsWith("subset_type"))
                {
                    current.Type = array[1];
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Reads the file line by line as a small state machine, then converts and links the
        /// results. gEOType and obj are the current entity type and its Parsed object; num2 counts
        /// accepted table lines of that entity, and 0 means the next table line is its column
        /// header. num3 is the sample id column, and arrayList collects every entity in file order.
        /// </summary>
        protected void parseIt(string fileName)
        {
            StreamReader streamReader = File.OpenText(fileName);
            bool flag = true;
            GEOParser.GEOType gEOType = GEOParser.GEOType.UNKNOWN;
            int num = 0;
            int num2 = 0;
            object obj = null;
            bool flag2 = false;
            ArrayList arrayList = new ArrayList();
            int num3 = 0;
            while (flag)
            {
                num++;
                string text = streamReader.ReadLine();
                flag2 = false;
                // ReadLine returns null at end of file, which ends the loop.
                if (text == null)
                {
                    flag = false;
                }
                else if (text.Length > 1)
                {
                    if (text[0] == this.entity_indicator_char)
                    {
                        // Clearing obj means an unknown entity has no current object. Because
                        // gEOType is then UNKNOWN, its attribute and table lines match none of the
                        // branches below.
                        obj = null;
                        gEOType = this.getType(text);
                        if (gEOType.Equals(GEOParser.GEOType.SAMPLE))
                        {
                            obj = new ParsedGEOSample();
                        }
                        else if (gEOType.Equals(GEOParser.GEOType.SERIES))
                        {
                            obj = new ParsedGEOSeries();
                        }
                        else if (gEOType.Equals(GEOParser.GEOType.PLATFORM))
                        {
                            obj = new ParsedGEOPlatform();
                        }
                        else if (gEOType.Equals(GEOParser.GEOType.DATABASE))
                        {
                            obj = new ParsedGEODatabase();
                        }
                        else if (gEOType.Equals(GEOParser.GEOType.DATASET))
                        {
                            obj = new ParsedGEODataset();
                        }
                        else if (gEOType.Equals(GEOParser.GEOType.SUBSET))
                        {
                            obj = new ParsedGEOSubset();
                        }
                        if (obj != null)
                        {
                            bool flag3 = true;
                            // A '^DATASET' line whose id matches an already collected dataset
                            // reuses that object, so two '^DATASET = D1' blocks merge into one
                            // ParsedGEODataset instead of two list entries.
                            if (gEOType.Equals(GEOParser.GEOType.DATASET))
                            {
                                // Substring(1) drops the '^'; array[1] is the dataset id to look
                                // up.
                                string[] array = this.stripLine(text.Substring(1));
                                if (array[1] != null && array[1].Length != 0)
                                {
                                    foreach (object current in arrayList)
                                    {
                                        if (current is ParsedGEODataset && ((ParsedGEODataset)current).Id.Equals(array[1]))
                                        {
                                            obj = current;
                                            flag3 = false;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (flag3)
                            {
                                arrayList.Add(obj);
                            }
                            // Each new entity restarts row numbering, so its first table line is
                            // read as a column header.
                            num2 = 0;
                        }
                        // The entity line is also passed to the attribute method, so its 'TYPE =
                        // id' sets the object's Id.
                        if (gEOType.Equals(GEOParser.GEOType.SAMPLE))
                        {
                            this.addToGEOSample(text.Substring(1), (ParsedGEOSample)obj);
                        }
                        else if (gEOType.Equals(GEOParser.GEOType.SERIES))
                        {
                            this.addToGEOSeries(text.Substring(1), (ParsedGEOSeries)obj);
                        }
                        else if (gEOType.Equals(GEOParser.GEOType.PLATFORM))
                        {
                            this.addToGEOPlatform(text.Substring(1), (ParsedGEOPlatform)obj);
                        }
                        else if (gEOType.Equals(GEOParser.GEOType.DATABASE))
                        {
                            this.addToGEODatabase(text.Substring(1), (ParsedGEODatabase)obj);
                        }
                        else if (gEOType.Equals(GEOParser.GEOType.DATASET))
                        {
                            this.addToGEODataset(text.Substring(1), (ParsedGEODataset)obj);
                        }
                        else if (gEOType.Equals(GEOParser.GEOType.SUBSET))
                        {
                            this.addToGEOSubset(text.Substring(1), (ParsedGEOSubset)obj);
                        }
                    }
                    else if (text[0] == this.entity_attribute_char)
                    {
                        // Attribute lines go to the current entity's addTo method; under an
                        // UNKNOWN entity nothing happens.
                        if (gEOType.Equals(GEOParser.GEOType.SAMPLE))
                        {
                            this.addToGEOSample(text.Substring(1), (ParsedGEOSample)obj);
                        }
                        else if (gEOType.Equals(GEOParser.GEOType.SERIES))
                        {
                            this.addToGEOSeries(text.Substring(1), (ParsedGEOSeries)obj);
                        }
                        else if (gEOType.Equals(GEOParser.GEOType.PLATFORM))
                        {
                            this.addToGEOPlatform(text.Substring(1), (ParsedGEOPlatform)obj);
                        }
                        else if (gEOType.Equals(GEOParser.GEOType.DATABASE))
                        {
                            this.addToGEODatabase(text.Substring(1), (ParsedGEODatabase)obj);
                        }
                        else if (gEOType.Equals(GEOParser.GEOType.DATASET))
                        {
                            this.addToGEODataset(text.Substring(1), (ParsedGEODataset)obj);
                        }
                        else if (gEOType.Equals(GEOParser.GEOType.SUBSET))
                        {
                            this.addToGEOSubset(text.Substring(1), (ParsedGEOSubset)obj);
                        }
                    }
                    else if (text[0] == this.data_header_char)
                    {
                        // Only samples, platforms and datasets take column descriptions, so '#'
                        // lines under series, database or subset entities are ignored.
                        if (gEOType.Equals(GEOParser.GEOType.SAMPLE))
                        {
                            this.addHeaderToGEOSample(text.Substring(1), (ParsedGEOSample)obj);
                        }
                        else if (gEOType.Equals(GEOParser.GEOType.PLATFORM))
                        {
                            this.addHeaderToGEOPlatform(text.Substring(1), (ParsedGEOPlatform)obj);
                        }
                        else if (gEOType.Equals(GEOParser.GEOType.DATASET))
                        {
                            this.addHeaderToGEODataset(text.Substring(1), (ParsedGEODataset)obj);
                        }
                    }
                    else
                    {
                        // Any other leading character marks a table line, which is handled below.
                        flag2 = true;
                    }
                    if (this.PARSEDATA)
                    {
                        if (flag2)
                        {
                            // A table line is parsed only when the current entity's type is
                            // enabled. Lines of disabled types, or of types without tables, are
                            // skipped.
                            if (this.PARSESAMPLE && gEOType.Equals(GEOParser.GEOType.SAMPLE))
                            {
                                // The id column is taken from the column-header row, which is each
                                // sample's first accepted table line, and is reused for that
                                // sample's data rows.
                                if (num2 == 0)
                                {
                                    num3 = this.getIdCol(text);
                                }
                                // The counter advances only when the line was accepted, so skipped
                                // lines do not shift which line counts as the header.
                                if (this.addDataToGEOSample(text, (ParsedGEOSample)obj, num2, num3))
                                {
                                    num2++;
                                }
                            }
                            else if (this.PARSEPLATFORM && gEOType.Equals(GEOParser.GEOType.PLATFORM))
                            {
                                if (this.addDataToGEOPlatform(text, (ParsedGEOPlatform)obj, num2))
                                {
                                    num2++;
                                }
                            }
                            else if (this.PARSEDATASET && gEOType.Equals(GEOParser.GEOType.DATASET))
                            {
                                if (this.addDataToGEODataset(text, (ParsedGEODataset)obj, num2))
                                {
                                    num2++;
                                }
                            }
                        }
                    }
                }
            }
            streamReader.Close();

            ArrayList samplesList = new ArrayList();
            ArrayList seriesList = new ArrayList();
            ArrayList platformsList = new ArrayList();
            ArrayList databasesList = new ArrayList();
            ArrayList datasetsList = new ArrayList();
            ArrayList subsetsList = new ArrayList();

            GEOSample sample;
            GEOSeries series;
            GEOPlatform platform;
            GEODatabase database;
            GEODataset dataset;
            GEOSubset subset;

            // Each getX call converts a Parsed object to its public type; the order within each
            // type follows the file.
            for (int i = 0; i < arrayList.Count; i++)
            {
                if (arrayList[i] is ParsedGEOSample)
                {
                    sample = ((ParsedGEOSample)arrayList[i]).getSample();
                    samplesList.Add(sample);
                }
                else if (arrayList[i] is ParsedGEOSeries)
                {
                    series = ((ParsedGEOSeries)arrayList[i]).getSeries();
                    seriesList.Add(series);
                }
                else if (arrayList[i] is ParsedGEOPlatform)
                {
                    platform = ((ParsedGEOPlatform)arrayList[i]).getPlatform();
                    platformsList.Add(platform);
                }
                else if (arrayList[i] is ParsedGEODatabase)
                {
                    database = ((ParsedGEODatabase)arrayList[i]).getDatabase();
                    databasesList.Add(database);
                }
                else if (arrayList[i] is ParsedGEODataset)
                {
                    dataset = ((ParsedGEODataset)arrayList[i]).getDataset();
                    datasetsList.Add(dataset);
                }
                else if (arrayList[i] is ParsedGEOSubset)
                {
                    subset = ((ParsedGEOSubset)arrayList[i]).getSubset();
                    subsetsList.Add(subset);
                }
            }

            // ToArray with an element type builds typed arrays; a type with no entities gives an
            // empty array rather than null.
            Samples = (GEOSample[])samplesList.ToArray(typeof(GEOSample));
            Series = (GEOSeries[])seriesList.ToArray(typeof(GEOSeries));
            Platforms = (GEOPlatform[])platformsList.ToArray(typeof(GEOPlatform));
            Databases = (GEODatabase[])databasesList.ToArray(typeof(GEODatabase));
            Datasets = (GEODataset[])datasetsList.ToArray(typeof(GEODataset));
            Subsets = (GEOSubset[])subsetsList.ToArray(typeof(GEOSubset));

            // Indexes samples by Id so each series can find its members. Sample Ids must be
            // unique, because Hashtable.Add throws ArgumentException on a repeated key.
            Hashtable hashtable = new Hashtable();
            for (int i = 0; i < this.Samples.Length; i++)
            {
                hashtable.Add(this.Samples[i].Id, this.Samples[i]);
            }
            // Sets SeriesId and Series on each sample that a series lists. A sample listed by
            // several series ends up pointing at the last of them in file order.
            for (int i = 0; i < this.Series.Length; i++)
            {
                for (int j = 0; j < this.Series[i].SampleIds.Length; j++)
                {
                    // The indexer returns null for an id with no sample in this file, and such ids
                    // are skipped.
                    GEOSample gEOSample = (GEOSample)hashtable[this.Series[i].SampleIds[j]];
                    if (gEOSample != null)
                    {
                        gEOSample.SeriesId = this.Series[i].Id;
                        gEOSample.Series = this.Series[i];
                    }
                }
            }
        }
        /// <summary>
        /// Parses a fixed local file and discards the parser without reading any result.
        /// </summary>
        public static void aMain(string[] args)
        {
            string fileName = "c:\\GEOSOFT\\GDS1.soft";
            GEOParser gEOParser = new GEOParser(fileName);
        }
    }
}
