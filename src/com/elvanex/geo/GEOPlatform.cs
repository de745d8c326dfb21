/*
 * Holds one platform record as public fields with no behavior: descriptive text, string arrays,
 * key-value pairs in Bag, linked samples, and a two-dimensional string table in Data.
 */
using System;
using System.Collections;

namespace com.elvanex.geo
{
    public class GEOPlatform
    {
        public string Id;
        public string Title;
        public string Type;
        public string Organism;
        public string[] Descriptions;
        public string[] Preurls;
        public string[] Posturls;
        public bool[] HasUrls;
        public string[] Keywords;
        public string Author;
        public string Pubmed_id;
        public string Web_link;
        /// <summary>
        /// Each DictionaryEntry holds its key and value as object, so readers must cast them.
        /// </summary>
        public DictionaryEntry[] Bag;
        public string[] SampleIds;
        public GEOSample[] Samples;
        public string[] Headers;
        public string[] HeaderDescriptions;
        public string[,] Data;       
    }
}
