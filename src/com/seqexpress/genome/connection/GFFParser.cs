/*
 * Reads a tab-separated GFF feature file in two passes that share FeatureParser's FileName, Abort
 * flag and progress events. preParse skims the file and collects the distinct template names,
 * feature types and target names into arrays. doAnalysis rereads the file and keeps rows that pass
 * UseTemplates, and UseFeature unless the file is GFF3. It gathers the kept rows into named groups
 * and turns each group into a FeatureBlock. Each block is then linked into its own target
 * sequence, a FeatureTrack per track name and a TemplateSequence per template. Both passes yield
 * the thread, report byte progress, return when they see Abort, and on success set a completion
 * flag and fire a final event.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using com.seqexpress.genome.model;

using com.elvanex.widget;

namespace com.seqexpress.genome.connection
{
    public class GFFParser : FeatureParser
    {
        public GFFParser()
        {

        }

        // Prescan the GFF file to find templates, classes, and features
        // Attempt to be GFF3 compliant - first line is the version - set the flag
        public override void preParse()
        {
            // Both flags are reset so that a rerun starts clean; on any early return
            // PreProcessingComplete stays false.
            Abort = false;
            this.PreProcessingComplete = false;

            // A missing file is reported only through Abort; no exception escapes.
            if (!File.Exists(this.FileName))
            {
                Abort = true;
                return;
            }

            FileInfo fileInfo = new FileInfo(this.FileName);
            // The byte length is the denominator for every progress event in this pass.
            long fileLength = fileInfo.Length;

            StreamReader sr = File.OpenText(FileName);
            bool keepGoing = true;
            // Every 101 lines Thread.Sleep(0) gives up the rest of the time slice so other
            // threads, such as the UI, get a turn.
            int linesSinceYield = 0;
            try
            {
                int inLines = 0;
            
                // The three tables are used as sets (values are null): template names from column
                // 0, target names, and feature types from column 2.
                Hashtable hs = new Hashtable();
                Hashtable wc = new Hashtable();
                Hashtable featnames = new Hashtable();
                // The flag is set only by a version directive, so rows read before such a line are
                // treated as GFF2.
                bool isGff3 = false;

                while (keepGoing)
                {
                    if (linesSinceYield > 100)
                    {
                        linesSinceYield = 0;
                        Thread.Sleep(0);
                    }

                    linesSinceYield++;

                    string line = sr.ReadLine();
                    inLines++;

                    // A null from ReadLine means end of file.
                    if (line == null) { keepGoing = false; break; }

                    if (line.StartsWith("#"))
                    {
                        // GFF3 directive, get the version
                        if (line.StartsWith("##FASTA")) // Canonical start, FASTA
                        {
                            // A ##FASTA directive ends the scan at once, because everything after
                            // it is sequence data, not feature rows.
                            keepGoing = false;
                            break;
                        }
                        else if (line.StartsWith("#gff-version") || line.StartsWith("##gff-version"))
                        {
                           // GFF3 canonical, just get the template names
                           // Last char of the line will be '3'
                            if (line.EndsWith("3")) isGff3 = true;
                        }
                    }
                    else if (line.StartsWith("<"))
                    {
                        // Lines starting with "<" are skipped, and the continue also skips the
                        // Abort check and progress event below.
                        continue;
                    }
                    else if (line.Length > 0)// chaîne vide?
                    {
                        // A row with fewer than three columns throws on the index below; the outer
                        // catch then sets Abort and ends the whole scan.
                        String[] splitted = line.Split('\t');
                        // Without a ninth column, the row's target name is synthesised from its
                        // line number, for example "Feature:42".
                        string thename = "Feature:" + inLines;
                        string templateName = splitted[0];
                        string featname = splitted[2];

                        if (splitted.Length > 8) thename = splitted[8];
                        // In GFF3 only rows whose attributes start with "ID=" (any case) add a
                        // feature type and target name; every row still adds its template.
                        if (isGff3) // hunt for the tag and value
                        {
                            if (thename.ToLower().StartsWith("id="))
                            {
                                if (!featnames.ContainsKey(featname)) featnames.Add(featname, null);
                                
                                // IndexOf looks for the first ';' after the "id=" prefix, and
                                // subtracting 3 turns its position into a length. For
                                // "ID=gene1;Name=x" that is 8 - 3 = 5, giving "gene1".
                                int nextChar = thename.IndexOf(';', 3) - 3;
                                // With no ';' IndexOf returns -1, so the length becomes the rest
                                // of the field. An ID shorter than two characters is also taken
                                // together with the rest of the field.
                                if (nextChar < 2) nextChar = thename.Length - 3;

                                string allname = thename.Substring(3, nextChar);
                                if (!wc.ContainsKey(allname)) wc.Add(allname, null);
                            }
                        }
                        else
                        {
                            if (!featnames.ContainsKey(featname)) featnames.Add(featname, null);
                            if (!wc.ContainsKey(thename)) wc.Add(thename, null);
                        }
                        if (!hs.ContainsKey(templateName)) hs.Add(templateName, null);
                    }
                    // An abort returns before the name arrays are rebuilt, so they keep whatever a
                    // previous run left.
                    if (this.Abort)
                    {
                        return;
                    }
                    // Progress is reported once per processed line as the stream's byte position
                    // against the file length.
                    fireParsingEvent(sr.BaseStream.Position, fileLength);
                }
                int count = 0;

                // Capture template Name list
                TemplateNames = new string[hs.Keys.Count];
                foreach (Object key in hs.Keys)
                {
                    string qs = (string)key;
                    TemplateNames[count++] = qs;
                }

                // Capture feature names
                count = 0;
                FeatureNames = new string[featnames.Keys.Count];
                foreach (Object key in featnames.Keys)
                {
                    string qs = (string)key;
                    FeatureNames[count++] = qs;
                }

                // Capture target names
                count = 0;
                TargetNames = new string[wc.Keys.Count];
                foreach (Object key in wc.Keys)
                {
                    string qs = (string)key;
                    TargetNames[count++] = qs;
                }

                if (sr != null) sr.Close();

                this.PreProcessingComplete = true;
                // The position -1 is sent only after PreProcessingComplete is set, as the
                // end-of-pass event.
                fireParsingEvent(-1, 100);
            }
            catch (Exception)
            {
                // Any failure while reading closes the reader and is reported only by setting
                // Abort.
                if (sr != null) sr.Close();
                this.Abort = true;
            }
            return;
        }

        // after parsing, we have a convention: layed FeatureBlocks
        // are target blocks, feature stacks are template blocks
        public override void doAnalysis()
        {
            Abort = false;
            // Reset so that FullProcessingComplete is true only after a run finishes without abort
            // or error.
            this.FullProcessingComplete = false;

            if (!File.Exists(this.FileName))
            {
                Abort = true;
                return;
            }

            // Startup things
            FileInfo fileInfo = new FileInfo(this.FileName);
            StreamReader sr = null;

            try
            {
                sr = File.OpenText(this.FileName);

                int linesSinceYield = 0;

                bool keepGoing = true;
                // pGroup is the group currently being filled; rows are added to it until a row
                // names a different group.
                ParsedGFFGroup pGroup = null;

                bool isGff3 = false;

                // Holds groups of features
                Hashtable htGroup = new Hashtable();

                int lineCounter = 0;
                while (keepGoing)
                {
                    // Progress enabler - call delegate
                    linesSinceYield++;
                    if (linesSinceYield > 100)
                    {
                        linesSinceYield = 0;
                        fireParsingEvent(sr.BaseStream.Position, fileInfo.Length);

                        // enable abort
                        if (Abort) return;

                        // enable thread switch
                        Thread.Sleep(0);
                    }
                    else linesSinceYield++;

                    string line = sr.ReadLine();
                    lineCounter++;

                    if (line == null) { keepGoing = false; break; }

                    if (line.StartsWith("#"))
                    {
                        // GFF3 directive, get the version
                        if (line.StartsWith("#gff-version") || line.StartsWith("##gff-version"))
                        {
                           // GFF3 canonical
                           // Last char of the line with be '3'
                            if (line.EndsWith("3")) isGff3 = true;
                        }

                        // ##FASTA ends the pass only after the first 100 lines. Earlier it is
                        // skipped like any comment, and the sequence lines that follow have no
                        // tabs and fail the column check below.
                        if (lineCounter > 100 && line.StartsWith("##FASTA")) // Canonical start, FASTA
                        {
                            keepGoing = false;
                            break;
                        }

                        // All other '#' lines, including the version directive, are skipped.
                        continue;
                    }
                    if (line.StartsWith("<"))
                    {
                        continue;
                    }

                    String[] splitted = line.Split('\t');

                    // Rows need at least seven columns. A row with exactly seven passes this
                    // check, but reading column 7 throws, and the line's catch logs it.
                    if (splitted.Length > 6)
                    {
                        bool isGroup = true;
                        bool isRecord = true;

                        try
                        {
                            string templateName = splitted[0];

                            // Only rows whose template passes UseTemplates are kept; the rest are
                            // dropped silently.
                            if (this.UseTemplates(templateName))
                            {
                               string source = splitted[1];
                               string feature = splitted[2];

                               // In GFF3 every feature type passes this test, because UseFeature
                               // is applied further down to decide grouping instead.
                               if (this.UseFeature(feature) || isGff3)
                               {
                                   int start = int.Parse(splitted[3]);
                                   int end = int.Parse(splitted[4]);
                                   int score = 0;
                                   // A score not starting with a digit, such as "." or a negative
                                   // value, stays 0. Fractions are truncated, so "12.7" gives 12,
                                   // and an empty column throws into the line's catch.
                                   if (Char.IsDigit(splitted[5][0])) score = (int)double.Parse(splitted[5]);
                                   string strand = splitted[6];
                                   string frame = splitted[7];
                                   // Without a ninth column each row gets its own group named
                                   // after its line number, so it ends up as a separate block.
                                   string group = "Feature:" + lineCounter; // Really for GFF2.5
                                   string targetname = group; // Really for GFF2.5
                                   string note = group; // Really for GFF2.5

                                   if (splitted.Length > 8)
                                   {
                                        group = splitted[8];
                                        targetname = group;
                                        note = group;

                                       if (isGff3) // hunt for the tag and value
                                       {
                                           // Attributes are split on ';' and each on '='. A tag
                                           // without '=' throws on tv[1], and the whole line is
                                           // logged and skipped.
                                           string[] attributes = group.Split(';');
                                           if (attributes.Length > 0)
                                           {
                                               for (int a=0;a<attributes.Length;a++)
                                               {
                                                   string[] tv = attributes[a].Split('=');
                                                   // An ID line opens or names a group but is not
                                                   // itself stored as a record. If a later Parent tag
                                                   // on the same line replaces group, targetname still
                                                   // keeps the ID, so "ID=e1;Parent=t1" gives group t1
                                                   // and target e1.
                                                   if (tv[0].ToLower().Equals("id")) // Group name
                                                   {
                                                       group = tv[1];
                                                       targetname = tv[1];
                                                       isRecord = false;

                                                        // If not using this feature as a group name, set 
                                                        // the parent so it can be used later...
                                                       if (!this.UseFeature(feature))
                                                       {
                                                            // The line is then neither a group nor a record, so
                                                            // only the cleared pGroup remains as its effect.
                                                            isGroup = false;
                                                            // Clearing pGroup here lets a following Parent line
                                                            // open a group under the parent's name.
                                                            pGroup = null;
                                                       }
                                                   }
                                                   else if (tv[0].ToLower().Equals("parent"))
                                                   {
                                                       // A child line joins the group named by its parent's
                                                       // ID.
                                                       group = tv[1];

                                                       // Child records are dropped when the open group's
                                                       // feature type is not selected.
                                                       if (pGroup != null && !this.UseFeature(pGroup.ftype)) isRecord = false;
                                                   }
                                                   else if (tv[0].ToLower().Equals("name"))
                                                   {
                                                       targetname = tv[1];
                                                   }
                                                   else if (tv[0].ToLower().Equals("note"))
                                                   {
                                                       note = tv[1];
                                                   }
                                               }
                                           }
                                       }
                                   }

                                   // Detect new group, record the start, end, and groupname
                                   if (isGroup && pGroup == null)
                                   {
                                       pGroup = new ParsedGFFGroup();
                                       pGroup.groupname = group;
                                       pGroup.templatename = templateName;
                                       pGroup.targetname = targetname;
                                       pGroup.targetstrand = strand;
                                       pGroup.ftype = feature;
                                       pGroup.note = note;
                                       pGroup.tstart = start;
                                       pGroup.tend = end;
                                       htGroup.Add(group, pGroup);
                                   }
                                   else if (isGroup && !pGroup.groupname.Equals(group))
                                   {
                                       // Previous record wasn't complete - OR - two models
                                       // of a gene on a chromosome occured
                                       if (htGroup.ContainsKey(group))
                                       {
                                           pGroup = (ParsedGFFGroup)(htGroup[group]);
                                       }
                                       else
                                       {
                                           pGroup = new ParsedGFFGroup();
                                           pGroup.groupname = group;
                                           pGroup.templatename = templateName;
                                           pGroup.targetstrand = strand;
                                           pGroup.ftype = feature;
                                           pGroup.targetname = targetname;
                                           pGroup.note = note;
                                           pGroup.tstart = start;
                                           pGroup.tend = end;
                                           htGroup.Add(group, pGroup);
                                       }
                                   }
                                   // A record is kept only if a group is open; with pGroup null it
                                   // is built and then discarded.
                                   if (isRecord)
                                   {
                                       ParsedGFF pipeOrgans = new ParsedGFF();
                                       pipeOrgans.seqname = templateName;
                                       pipeOrgans.source = source;
                                       pipeOrgans.feature = feature;
                                       pipeOrgans.start = start;
                                       pipeOrgans.end = end;
                                       pipeOrgans.score = score;
                                       pipeOrgans.strand = strand;
                                       pipeOrgans.frame = frame;
                                       pipeOrgans.group = group;
                                       pipeOrgans.targetname = targetname;
                                       pipeOrgans.note = note;
                                       if (pGroup != null) pGroup.gffList.Add(pipeOrgans);
                                   }
                               }
                            }
                        }
                        catch (Exception)
                        {
                            // Errors are per line: the line number goes to the console and parsing
                            // carries on with the next line.
                            Console.WriteLine("Error on line {0}", lineCounter);
                        }
                    }
                }

                // One target per group; the array is sized before the abort check, so it exists
                // even when the pass stops here.
                Targets = new TemplateSequence[htGroup.Keys.Count];

                if (this.Abort)
                    return;

                // Final processing phase - collate all the groups into tracks and template objects and go
                // to town...
                Hashtable TracksHash = new Hashtable();
                Hashtable TemplatesHash = new Hashtable();
                int tcount = 0;

                foreach (string qs in htGroup.Keys)
                {
                   ParsedGFFGroup pg = (ParsedGFFGroup)htGroup[qs];
                   // getParsed turns the group's collected records into one FeatureBlock.
                   FeatureBlock fb = pg.getParsed();
                   string trackName = "<none>";

                   try
                   {
                       if (fb.TrackName != null && fb.TrackName.Length > 0)
                          trackName = fb.TrackName;
                   }
                   catch (Exception) { }

                   if (this.Abort)
                       return;

                   // Blocks are indexed twice, by track name and by template name, for the two
                   // linking loops below.
                   if (!TracksHash.ContainsKey(trackName))
                       TracksHash.Add(trackName,new ArrayList());
                   ((ArrayList)TracksHash[trackName]).Add(fb);

                   if (!TemplatesHash.ContainsKey(fb.TemplateName))
                       TemplatesHash.Add(fb.TemplateName,new ArrayList());
                   ((ArrayList)TemplatesHash[fb.TemplateName]).Add(fb);

                   // Templates
                   Targets[tcount] = new TemplateSequence();
                   // Each target holds exactly its own block in a single row, which the track loop
                   // below relies on.
                   Targets[tcount].blocks = new FeatureBlock[][] { new FeatureBlock[] { fb } };
                   fb.Target = Targets[tcount];

                   // A target's coordinates and name come from its block's target fields, not from
                   // the template.
                   Targets[tcount].Start = fb.TargetStart;
                   Targets[tcount].End = fb.TargetEnd;
                   Targets[tcount].Length = fb.TargetLength;
                   Targets[tcount].name = fb.TargetName;
                   tcount++;
                }

                // For each track, establish feature blocks...
                foreach (string fname in TracksHash.Keys)
                {
                   // Detect a cancel...
                   if (this.Abort)
                       return;

                   ArrayList alist = (ArrayList)TracksHash[fname];

                   FeatureTrack ftrack = new FeatureTrack();
                   ftrack.FeatureName = fname;
                   ftrack.Blocks = new FeatureBlock[alist.Count];
                   // The block list is copied into a fixed array of the same length.
                   Array.Copy(alist.ToArray(),ftrack.Blocks,ftrack.Blocks.Length);

                   for (int i=0;i<ftrack.Blocks.Length;i++)
                   {
                      ftrack.Blocks[i].Track = ftrack;
                      // Each block's target is given this one track. This works because every
                      // target built above holds a single block.
                      ftrack.Blocks[i].Target.blockTracks = new FeatureTrack[] { ftrack };
                   }
                }

                // For each template, organize into sub tracks
                tcount = 0;
                Templates = new TemplateSequence[TemplatesHash.Keys.Count];
                foreach (string tempName in TemplatesHash.Keys)
                {
                   // Detect a cancel...
                   if (this.Abort)
                       return;

                   ArrayList alist = (ArrayList)TemplatesHash[tempName];
                   TemplateSequence tseq = new TemplateSequence();
                   // Within one template, blocks are grouped by their Track object, giving one row
                   // of blocks per track.
                   Hashtable tseqht = new Hashtable();
                   foreach (FeatureBlock fb in alist)
                   {
                        if (!tseqht.ContainsKey(fb.Track))
                        {
                            tseqht.Add(fb.Track,new ArrayList());
                        }
                        ((ArrayList)tseqht[fb.Track]).Add(fb);
                   }
                   tseq.blocks = new FeatureBlock[tseqht.Keys.Count][];
                   tseq.blockTracks = new FeatureTrack[tseqht.Keys.Count];
                   int count = 0;
                   foreach (FeatureTrack ftrack in tseqht.Keys)
                   {
                       ArrayList tmptrack = (ArrayList)tseqht[ftrack];
                       tseq.blockTracks[count] = ftrack;
                       tseq.blocks[count] = new FeatureBlock[tmptrack.Count];
                       Array.Copy(tmptrack.ToArray(),tseq.blocks[count],tseq.blocks[count].Length);
                       count++;
                   }

                   // The template's span is the smallest TemplateStart and the largest TemplateEnd
                   // over all its blocks. For blocks 100-250 and 180-400 that gives Start 100, End
                   // 400 and Length 300, with no +1.
                   int tstart = int.MaxValue;
                   int tend = int.MinValue;

                   for (int i=0;i<tseq.blocks.Length;i++)
                      for (int j=0;j<tseq.blocks[i].Length;j++)
                      {
                         if (tstart > tseq.blocks[i][j].TemplateStart)
                         {
                            tstart = tseq.blocks[i][j].TemplateStart;
                         }
                         if (tend < tseq.blocks[i][j].TemplateEnd)
                         {
                            tend = tseq.blocks[i][j].TemplateEnd;
                         }
                         // Each block gets a back-link to the template that holds it.
                         tseq.blocks[i][j].Template = tseq;
                      }

                   tseq.Start = tstart;
                   tseq.End = tend;
                   tseq.Length = tseq.End - tseq.Start;
                   tseq.name = tempName;
                   Templates[tcount++] = tseq;
                }

                // More abort detection...
                if (this.Abort)
                    return;

                // Signal that we're done...
                this.FullProcessingComplete = true;
                // The position -1 is sent only after FullProcessingComplete is set, as the
                // end-of-pass event.
                fireParsingEvent(-1, 100);
            }
            catch (Exception)
            {
                // Any error in the collation phase closes the reader and is reported only by
                // setting Abort.
                if (sr != null) sr.Close();
                this.Abort = true;
            }
            return;
        }

      /// <summary>
      /// Runs doAnalysis directly on a fixed path, without calling preParse, and prints the number
      /// of templates and targets built.
      /// </summary>
      public static void aMain(String[] args)
      {
         GFFParser parser = new GFFParser();
         parser.FileName = @"c:\tmp\mus_dots_gene_chr1.gff";
         parser.doAnalysis();
         Console.WriteLine("{0}\t{1}",parser.Templates.Length,parser.Targets.Length);
      }
    }
}
