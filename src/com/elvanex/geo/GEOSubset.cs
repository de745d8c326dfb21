/*
 * Holds a subset record, plus a parsed form that keeps a raw comma-separated sample list and
 * builds a plain GEOSubset from it through getSubset.
 */
using System;
using System.Collections;

namespace com.elvanex.geo
{
    public class GEOSubset
    {
        public string Id;
        public string DatasetId;
        public string Description;
        public string[] SampleIds;
        public string Type;
        public string Title;
    }

    public class ParsedGEOSubset : GEOSubset
    {
        /// <summary>
        /// These fields hide the base fields, so their values are seen only through a
        /// ParsedGEOSubset reference until getSubset copies them.
        /// </summary>
        public new string Id;
        public new string DatasetId;
        public new string Description;
        public new string Type;
        public new string Title;
        public string SampleLine;

        public GEOSubset getSubset()
        {
            GEOSubset subset = new GEOSubset();            
            // When Title is missing, Description becomes the title, even if Description is null
            // too.
            if (Title == null)
            {
                subset.Title = Description;
            }
            else
            {
                subset.Title = Title;
            }
            subset.DatasetId = DatasetId;
            subset.Description = Description;
            subset.Id = Id;
            subset.Type = Type;
            ArrayList slist = new ArrayList();
            // With no sample line, SampleIds stays null; "GSM1, GSM2" becomes "GSM1" and "GSM2".
            if (SampleLine != null)
            {
                string[] ss = SampleLine.Split(',');
                foreach (string s in ss)
                {
                    slist.Add(s.Trim());
                }
                subset.SampleIds = new string[slist.Count];
                Array.Copy(slist.ToArray(), 0, subset.SampleIds, 0, subset.SampleIds.Length);                
            }
            return subset;
        }
    }
}
