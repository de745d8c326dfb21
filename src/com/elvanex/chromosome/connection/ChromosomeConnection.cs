using System.Collections;
using com.elvanex.chromosome.model;
using com.elvanex.command;
using com.seqexpress.genome.model;
using com.seqexpress.genome.widget;

namespace com.elvanex.chromosome.connection {
	/// <summary>
	/// Looks up where genes lie in the locations loaded for a species (the Genomes tab).
	/// </summary>
	public class ChromosomeConnection {
		/// <summary>
		/// One tag per mapped feature of each gene; a null tagType takes every feature type.
		/// </summary>
		public GeneTag[] getTag(string species, string[] queries, string tagType) {
			LocationSelectionModel lsm = CommandObjectManager.getHandle().getSpeciesLocationModel().getLocationSelectionModel(species);
			ArrayList tags = new ArrayList();
			string[] rows = lsm.selectionHelper.RowNames;
			foreach (string q in queries) {
				int r = System.Array.IndexOf(rows, q);
				if (r < 0 || lsm.MappingArray[r] == null) continue;
				for (int j = 0; j < lsm.MappingArray[r].Length; j++) {
					TemplateSequence ts = lsm.templateSequences[j];
					int[,] pairs = lsm.MappingArray[r][j];
					for (int k = 0; pairs.Length > 0 && k < pairs.GetLength(0); k++) {
						string type = ts.blockTracks[pairs[k, 0]].FeatureName;
						if (tagType != null && tagType != type) continue;
						GeneTag tag = new GeneTag();
						tag.TagName = tag.name = q;
						tag.TagType = type;
						tag.acc = ts.blocks[pairs[k, 0]][pairs[k, 1]].TargetName;
						tag.position = ts.blocks[pairs[k, 0]][pairs[k, 1]].TemplateStart;
						tag.chrname = ts.name;
						tag.species = species;
						tags.Add(tag);
					}
				}
			}
			return (GeneTag[])tags.ToArray(typeof(GeneTag));
		}
	}
}
