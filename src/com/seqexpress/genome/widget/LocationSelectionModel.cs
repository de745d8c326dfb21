/*
 * Turns gene locations on chromosomes into a two-way link between a row selection and a feature
 * selection on each template sequence. The static ParseLocations overloads produce
 * ChromosomeParseLocation rows, one per gene. CreateFromRelationship wraps each location in a
 * feature block, groups the blocks by chromosome into templates, and runs
 * GenerateLocationMappingProcess to get the row-to-template pair mapping. An instance keeps one
 * FeatureSelectionModel per template. SelectionConsumer pushes a row selection out to those
 * models, and LocationSelected turns a change in a model back into a row selection raised through
 * SelectionHandler. DisableTranslation and a temporary unsubscription stop either direction from
 * re-triggering the other.
 */
using System;
using System.Collections;
using com.elvanex;
using com.seqexpress.genome.model;
using com.elvanex.model;
namespace com.seqexpress.genome.widget {

  public class LocationSelectionModel {

    /// <summary>
    /// One model per template, in templateSequences order; each model's ID is its index here and
    /// the second index into MappingArray.
    /// </summary>
    public FeatureSelectionModel[] featureSelectionModels;

    /// <summary>
    /// Keeps the exact delegate subscribed to each model, so SelectionConsumer can remove it and
    /// re-add it around setSelections.
    /// </summary>
    protected EventHandler[] locationEventHanlders;

    /// <summary>
    /// Receives the row selection built in LocationSelected; while it is null, model changes are
    /// not translated back to rows.
    /// </summary>
    public com.elvanex.widget.SelectionEventHandler SelectionHandler;

    public SelectionHelper selectionHelper;

    public TemplateSequence[] templateSequences;

    /// <summary>
    /// Indexed [row][template]; each entry is an n-by-2 array of pairs, given to isSelected in
    /// LocationSelected and to setSelections in SelectionConsumer. A null row entry means that row
    /// has no mapping.
    /// </summary>
    public int[][][,] MappingArray;

    /// <summary>
    /// Keyed by the template objects passed to the constructor.
    /// </summary>
    public Hashtable templateMappingTable;

    public static LocationSelectionModel CreateFromRelationship(SelectionHelper shelper,
        string sourcedb, string[] genes,
        ChromosomeParseLocation[][] location) {
      // Keyed by chromosome name; each value collects the blocks on that chromosome in input
      // order.
      Hashtable chrBlocks = new Hashtable();
      // A single track shared by every target and template built here.
      FeatureTrack gene = new FeatureTrack();
      gene.FeatureName = "gene";

      ArrayList allblocks = new ArrayList();

      // Row idx of location belongs to genes[idx]; a location row past the end of genes throws
      // inside the try and is only printed.
      TemplateSequence[] targets = new TemplateSequence[genes.Length];
      for (int i = 0; i < genes.Length; i++) {
        targets[i] = new TemplateSequence();
        targets[i].blockTracks = new FeatureTrack[] {gene};
        targets[i].name = genes[i];
      }

      for (int idx = 0; idx < location.Length; idx++) {
        for (int idx2 = 0; idx2 < location[idx].Length; ++idx2) {
          try {
            int end = location[idx][idx2].End;
            int begin = location[idx][idx2].Begin;
            string chrname = location[idx][idx2].ChrName;
            bool strand = location[idx][idx2].Strand;

            FeatureBlock triple = new FeatureBlock();
            SingleFeatureBlock single = new SingleFeatureBlock();

            single.name = genes[idx];
            single.TargetForwardDirection = true;
            // Target coordinates are relative to the gene, so a location 100..250 gives target
            // 0..150 and template 100..250.
            single.TargetEnd = end - begin;
            single.TargetStart = 0;
            single.TargetLength = single.TargetEnd;

            single.TemplateEnd = end;
            single.TemplateStart = begin;
            single.TemplateLength = end - begin;
            single.TemplateForwardDirection = strand;

            triple.TargetEnd = single.TargetEnd;
            triple.TargetForwardDirection = single.TargetForwardDirection;
            triple.TargetLength = single.TargetLength;
            triple.TargetStart = single.TargetStart;
            triple.TemplateEnd = single.TemplateEnd;
            triple.TemplateForwardDirection = single.TemplateForwardDirection;
            triple.TemplateName = chrname;
            triple.TemplateStart = single.TemplateStart;
            triple.TargetName = genes[idx];

            triple.Blocks = new SingleFeatureBlock[] {single};

            triple.Track = gene;

            allblocks.Add(triple);

            // targets[idx].blocks is replaced for every location, so a gene with several locations
            // keeps only its last block on the target, though every block still goes into
            // chrBlocks.
            targets[idx].Length = triple.TargetLength;
            targets[idx].name = triple.TargetName;
            targets[idx].Start = triple.TargetStart;
            targets[idx].End = triple.TargetEnd;
            targets[idx].blocks = new FeatureBlock[1][];
            targets[idx].blocks[0] = new FeatureBlock[] {triple};
            triple.Target = targets[idx];

            if (!chrBlocks.ContainsKey(triple.TemplateName)) {
              chrBlocks.Add(triple.TemplateName , new ArrayList());
            }

            ((ArrayList)chrBlocks[triple.TemplateName]).Add(triple);

          } catch (Exception e) {
            // A failing entry is printed and skipped; the remaining entries still load.
            Console.WriteLine(e);
          }
        }
      }


      // Templates follow Hashtable enumeration order, not the order in which chromosomes first
      // appear.
      TemplateSequence[] templates = new TemplateSequence[chrBlocks.Keys.Count];

      int j = 0;

      foreach (string chrname in chrBlocks.Keys) {
        ArrayList blocks = (ArrayList)chrBlocks[chrname];
        templates[j] = new TemplateSequence();
        templates[j].name = chrname;
        templates[j].blockTracks = new FeatureTrack[] {gene};
        templates[j].blocks = new FeatureBlock[1][];
        FeatureBlock[] blockarray = new FeatureBlock[blocks.Count];
        // The template spans the lowest start and highest end of its blocks; blocks 100..250 and
        // 50..120 give Start 50, End 250, Length 200.
        int lowestStart = 0;
        int highestEnd = 0;

        int k = 0;
        for (; k < blocks.Count; ++k) {
          FeatureBlock block = (FeatureBlock)blocks[k];
          // Links each block back to the template for its chromosome.
          block.Template = templates[j];

          if (k == 0) {
            lowestStart = block.TemplateStart;
            highestEnd = block.TemplateEnd;
          } else {
            if (lowestStart > block.TemplateStart) lowestStart = block.TemplateStart;
            if (highestEnd < block.TemplateEnd) highestEnd = block.TemplateEnd;
          }

          blockarray[k] = block;
        }

        templates[j].blocks[0] = blockarray;
        templates[j].End = highestEnd;
        templates[j].Start = lowestStart;
        templates[j].Length = highestEnd - lowestStart;
        j++;
      }

      // The model takes gm.templates rather than the local array, so its templates line up with
      // the template index in gm.GeneToFeatureArray.
      GenerateLocationMappingProcess gm =
        new GenerateLocationMappingProcess(genes, sourcedb, sourcedb, "gene",
                                           templates);

      gm.doAnalysis();

      LocationSelectionModel locationSM =
        new LocationSelectionModel(shelper,
                                   gm.templates,
                                   gm.GeneToFeatureArray);

      return locationSM;
    }

    /// <summary>
    /// Parse the information from NCBI date given chromosome name, begin position, end position and strand orientation.
    /// </summary>
    public static ChromosomeParseLocation[][] ParseLocations(
        string[][] chrnames, string[][] begins, string[][] ends,
        string[][] strands) {
      // A row parses only when it has exactly one chromosome name; otherwise, or when begin or end
      // is not an integer, the row is empty. Strand is false when the text contains '-' or 'C',
      // true otherwise, and left as constructed when strands is null.
      ChromosomeParseLocation[][] locs =
        new ChromosomeParseLocation[chrnames.Length][];
      for (int i = 0; i < chrnames.Length; ++i) {
        if (chrnames[i].Length == 1) {
          try {
            locs[i] = new ChromosomeParseLocation[1];
            ChromosomeParseLocation loc =
              new ChromosomeParseLocation();
            loc.ChrName = chrnames[i][0];
            loc.Begin = int.Parse(begins[i][0]);
            loc.End = int.Parse(ends[i][0]);
            if (strands != null) {
              if ((strands[i][0].IndexOf('-') != -1) ||
                  (strands[i][0].IndexOf('C') != -1)) loc.Strand = false;
              else loc.Strand = true;
            }
            locs[i][0] = loc;
          } catch (Exception e) {
            Console.WriteLine(e);
            locs[i] = new ChromosomeParseLocation[0];
          }
        } else locs[i] = new ChromosomeParseLocation[0];
      }

      return locs;
    }

    /// <summary>
    /// Parse locations written as "chr:begin-end(strand)".
    /// </summary>
    public static ChromosomeParseLocation[][] ParseLocations(string[][] location) {
      // Each row keeps one entry per input string, even when that string fails to parse.
      ChromosomeParseLocation[][] locs =
        new ChromosomeParseLocation[location.Length][];
      for (int i = 0; i < location.Length; ++i) {
        locs[i] = new ChromosomeParseLocation[location[i].Length];
        for (int j = 0; j < location[i].Length; j++) {
          locs[i][j] = new ChromosomeParseLocation();

          string line = location[i][j];

          int firstIdx = line.IndexOf(":");
          int secIdx = line.IndexOf("-");
          int thirdIdx = line.IndexOf("(");

          // Without "(", the end number runs to the end of the line and the strand stays forward.
          if (thirdIdx == -1) thirdIdx = line.Length;

          // Fields are set only after both numbers parse, so a bad line leaves a
          // default-constructed location in its slot, not null, and the error is swallowed.
          try {
            string chr = line.Substring(0, firstIdx);
            int start = -1;
            int end = -1;
            bool forwardDir = true;

            // For "chr1:100-200(-)", ':' is at 4, '-' at 8 and '(' at 12, giving chr "chr1", start
            // "100" and end "200"; the character after '(' is '-', so Strand is false.
            start = int.Parse(line.Substring(firstIdx + 1, secIdx - (firstIdx + 1)));
            end = int.Parse(line.Substring(secIdx + 1, thirdIdx - (secIdx + 1)));

            if (thirdIdx + 1 < line.Length) {
              char c = line[thirdIdx + 1];
              if (c == '-') forwardDir = false;
            }

            locs[i][j].End = end;
            locs[i][j].Begin = start;
            locs[i][j].Strand = forwardDir;
            locs[i][j].ChrName = chr;

          } catch (Exception) {
          }
        }
      }
      return locs;
    }

    protected bool DisableTranslation = false;

    public LocationSelectionModel(SelectionHelper shelper,
                                  TemplateSequence[] temps, int [][][,] mapping) {

      selectionHelper = shelper;
      templateSequences = temps;
      MappingArray = mapping;

      featureSelectionModels = new FeatureSelectionModel[temps.Length];
      locationEventHanlders = new EventHandler[temps.Length];
      templateMappingTable = new Hashtable();

      // Model i wraps temps[i] and gets ID i, which LocationSelected uses to pick the template
      // column of MappingArray.
      for (int i = 0; i < featureSelectionModels.Length; ++i) {
        featureSelectionModels[i] = new FeatureSelectionModel(temps[i]);
        featureSelectionModels[i].ID = i;

        templateMappingTable.Add(temps[i], featureSelectionModels[i]);

        locationEventHanlders[i] = new EventHandler(LocationSelected);
        featureSelectionModels[i].FeaturesSelected += locationEventHanlders[i];
      }
    }

    public FeatureSelectionModel getFeatureSelectionModel(TemplateSequence ts)
    {
      // Returns null for a template that was not passed to the constructor.
      return (FeatureSelectionModel)templateMappingTable[ts];
    }

    public void SelectionConsumer(object sender, com.elvanex.widget.SelectionEventArgs args) {
      // Returns at once while LocationSelected is raising SelectionHandler, so the row selection
      // it produced is not pushed back into the models.
      if (DisableTranslation) return;

      Selection sel = args.Selection;

      int[] counts = new int[featureSelectionModels.Length];
      ArrayList[] buffers = new ArrayList[featureSelectionModels.Length];

      for (int i = 0; i < buffers.Length; ++i) buffers[i] = new ArrayList();

      for (int i = 0; i < sel.Length; ++i) {
        if (sel[i]) {
          if (MappingArray[i] != null) {
            for (int j = 0; j < MappingArray[i].Length; ++j) {
              // Length of an int[,] counts every element, so this requires at least one pair.
              if (MappingArray[i][j].Length > 1) {
                if (featureSelectionModels[j].NumberListeners > 1) {
                  buffers[j].Add(MappingArray[i][j]);
                  counts[j] += MappingArray[i][j].GetLength(0);
                }
              }
            }
          }
        }
      }


      for (int i = 0; i < buffers.Length; ++i) {
        if (buffers[i].Count > 0) {
          // If selected rows map to template 1 with {{10,20}} and {{30,40},{50,60}}, counts[1] is
          // 3 and pairs becomes {{10,20},{30,40},{50,60}}.
          int[,] pairs = new int[counts[i] , 2];
          int count = 0;
          foreach (int[ , ] x in buffers[i]) {
            for (int j = 0; j < x.GetLength(0); ++j) {
              pairs[count , 0] = x[j , 0];
              pairs[count , 1] = x[j , 1];
              count++;
            }
          }

          // Unsubscribing around setSelections stops the FeaturesSelected it raises from reaching
          // LocationSelected and coming back as a row selection.
          featureSelectionModels[i].FeaturesSelected -= locationEventHanlders[i];
          featureSelectionModels[i].setSelections(pairs);
          featureSelectionModels[i].FeaturesSelected += locationEventHanlders[i];
        }
      }

    }

    /// <summary>
    /// Rebuilds the row selection from the model that changed. Row i is selected when at least one
    /// of its pairs for that model's template passes isSelected.
    /// </summary>
    protected void LocationSelected(object sender, EventArgs args) {
      if (DisableTranslation) return;

      if (sender is FeatureSelectionModel) {
        FeatureSelectionModel fsm = (FeatureSelectionModel)sender;
        if (SelectionHandler != null) {
          // One flag per row name, all starting unselected; MappingArray is indexed by the same
          // rows.
          Selection sel = new Selection(selectionHelper.RowNames.Length , false);
          int idx = fsm.ID;
          for (int i = 0; i < sel.Length; ++i) {
            if (MappingArray[i] != null) {
              int[ , ] pairs = MappingArray[i][idx];
              if (pairs != null && pairs.Length > 0) {
                for (int j = 0; j < pairs.GetLength(0); ++j) {
                  if (fsm.isSelected(pairs[j , 0] , pairs[j , 1])) {
                    sel[i] = true;
                    break;
                  }
                }
              }
            }
          }
          // The flag is set while the handler runs, so SelectionConsumer and this method ignore
          // any selection event the handler causes.
          DisableTranslation = true;
          SelectionHandler(this , new com.elvanex.widget.SelectionEventArgs(sel));
          DisableTranslation = false;
        }
      }
    }

    public void setLocationSelection(int[,] pairs) {

    }

  }
}
