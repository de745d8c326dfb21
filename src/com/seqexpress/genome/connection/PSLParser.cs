/*
 * Reads a tab-separated alignment file split into 'track' sections and turns its records into
 * feature blocks grouped by template and target sequence. preParse only collects the full text of
 * each track line into FeatureNames, the same text that UseFeature compares in doAnalysis, so
 * callers can choose tracks between the two passes. doAnalysis reads the file again, parses each
 * record into its current track, drops empty tracks, and converts the rest to FeatureTrack
 * objects. It then indexes every block by target name and template name and builds
 * TemplateSequence arrays with their coordinate extents. Both passes set Abort on a missing file
 * or an uncaught exception and leave their completion flag false.
 */
using System;
using System.IO;
using System.Collections;
using System.Threading;
using com.seqexpress.genome.model;

namespace com.seqexpress.genome.connection
{
	public class PSLParser : FeatureParser
	{
		public PSLParser()
		{
		}
		public override void preParse()
		{
			Abort = false;
			PreProcessingComplete = false;
			if(!File.Exists(FileName))
			{
				Abort = true;
				return;
			}

			FileInfo curFile = new FileInfo(FileName);
			long size = curFile.Length;
			StreamReader sr = null;
			// Parse the file
			try
			{
				sr = File.OpenText(FileName);
				Boolean hasInput = true;
				ArrayList features = new ArrayList();
				int lineNum = 0;

				// A progress event goes out about every hundred lines. It uses the underlying
				// stream's position against the file size, and that position runs ahead of the
				// lines read because of buffering. Sleep(0) lets other ready threads run.
				int max = 100;
				int fileProgress = 0;

				while(hasInput)
				{
					if(fileProgress > max)
					{
						fileProgress = 0;
						fireParsingEvent(sr.BaseStream.Position,size);
						Thread.Sleep(0);
					}
					fileProgress++;
					String s = sr.ReadLine();
					lineNum++;

					if(s == null)
					{
						hasInput = false;
						break;
					}
					// Comment lines are skipped; a line counts as a track header when it starts
					// with "track" in any letter case.
					if(s.StartsWith("#"))
					{
					}
					else if(s.ToLower().StartsWith("track"))
						features.Add(s);
					// Abort is checked after every line so that another thread can stop the scan;
					// returning here leaves PreProcessingComplete false.
					if(Abort == true)
					{
						sr.Close();
						return;
					}
				}
				sr.Close();
				FeatureNames = new string[features.Count];
				Array.Copy(features.ToArray(),FeatureNames,FeatureNames.Length);
				PreProcessingComplete = true;
				fireParsingEvent(-1,100);
			}
			catch(Exception)
			{
				if(sr != null)sr.Close();
				Abort = true;
			}
			return;
		}
		public override void doAnalysis()
		{
			Abort = false;
			FullProcessingComplete = false;
			if(!File.Exists(FileName))
			{
				Abort = true;
				return;
			}

			// Parse the file
			StreamReader sr= null;
			try
			{
				FileInfo curFile = new FileInfo(FileName);
				long size = curFile.Length;
				
				sr= File.OpenText(FileName);
				Boolean hasInput = true;
				// default track seems nice since no track name is provided in smalllib.depth
				ParsedTrack currTrack = null;
				currTrack = new ParsedTrack();
				ArrayList features = new ArrayList();
				currTrack.TrackName = "Default";
				features.Add(currTrack);
				int lineNum = 0;

				int max = 100;
				int fileProgress = 0;


				while(hasInput)
				{
					if(fileProgress > max)
					{
						fileProgress = 0;
						fireParsingEvent(sr.BaseStream.Position,size);
						Thread.Sleep(0);
					}
					fileProgress++;
					if(Abort == true)
					{
						sr.Close();
						return;
					}

					String line = sr.ReadLine();
					lineNum++;

					if(line == null)
					{
						hasInput = false;
						break;
					}

					if(line.StartsWith("#"))
					{
					}
					else if(line.ToLower().StartsWith("track"))
					{
						// A track not chosen through setFeatures sets currTrack to null, so its
						// records are skipped until the next chosen track line.
						if(UseFeature(line))
						{
							currTrack = new ParsedTrack();
							currTrack.TrackName = line;
							features.Add(currTrack);
						}
						else
							currTrack = null;
					}
					else if(currTrack != null)
					{
						try{
							string[] pieces = line.Split(new char[]{'\t'});

							// Example: a 22-field line reads matches from pieces[1] and tStarts
							// from pieces[21], while a 21-field line reads them from pieces[0] and
							// pieces[20].
							int offset = 0;
							// With more than 21 tab-separated fields, a leading column shifts every
							// field right by one.
							if(pieces.Length>21)offset = 1; //might need to adjust the offset by one if the retry field is present

							ParsedPls seg = new ParsedPls();
							seg.matches = int.Parse(pieces[0+offset]);
							seg.misMatches = int.Parse(pieces[1+offset]);
							seg.repMatches = int.Parse(pieces[2+offset]);
							seg.nCount = int.Parse(pieces[3+offset]);
							seg.qNumInsert = int.Parse(pieces[4+offset]);
							seg.qBaseInsert = int.Parse(pieces[5+offset]);
							seg.tNumInsert = int.Parse(pieces[6+offset]);
							seg.tBaseInsert = int.Parse(pieces[7+offset]);
							seg.strand = pieces[8+offset];
							seg.qName = pieces[9+offset];
							seg.qSize = int.Parse(pieces[10+offset]);
							seg.qStart = int.Parse(pieces[11+offset]);
							seg.qEnd = int.Parse(pieces[12+offset]);
							seg.tName = pieces[13+offset];
							seg.tSize = int.Parse(pieces[14+offset]);
							seg.tStart = int.Parse(pieces[15+offset]);
							seg.tEnd = int.Parse(pieces[16+offset]);
							seg.blockCount = int.Parse(pieces[17+offset]);
							seg.blockSizes = pieces[18+offset];
							seg.qStarts = pieces[19+offset];
							seg.tStarts = pieces[20+offset];

							currTrack.blockList.Add(seg);
						}catch(Exception e){
							// A malformed record, such as a non-numeric count or too few fields,
							// is logged and skipped without stopping the parse.
							Console.WriteLine("Error on line {0} ({1})",lineNum, e);
						}
					}

				}
				
				// remove empty tracks
				for(int i=features.Count-1;i>=0;i--)
				{
					// Walking backwards keeps RemoveAt from shifting entries that have not been
					// checked yet.
					if(((ParsedTrack)features[i]).blockList.Count == 0)
						features.RemoveAt(i);
				}


				// track by template

				Hashtable templateTable = new Hashtable();
				Hashtable targetTable = new Hashtable();
	
				FeatureTrack[] converted = new FeatureTrack[features.Count];
				int count=0;
				foreach(ParsedTrack pfi in features)
				{
					converted[count++] = pfi.getParsed();
				}

				foreach(FeatureTrack track  in converted)
				{
					// Each block is filed under both its target name and its template name, and
					// its inner blocks take the track's FeatureName as SubType.
					foreach(FeatureBlock tb in track.Blocks)
					{

						// track by name
						if(!targetTable.ContainsKey(tb.TargetName))
						{
							targetTable.Add(tb.TargetName,new ArrayList());
						}
						((ArrayList)targetTable[tb.TargetName]).Add(tb);
						if(!templateTable.ContainsKey(tb.TemplateName))
						{
							templateTable.Add(tb.TemplateName,new ArrayList());
						}
						((ArrayList)templateTable[tb.TemplateName]).Add(tb);

						for(int i=0;i<tb.Blocks.Length;i++)
						{
							// track by type
							tb.Blocks[i].SubType = track.FeatureName;
						}
					}
				}

				// make individual templates
				Templates = getTemplateSequence(templateTable,true);
				Targets = getTemplateSequence(targetTable,false);

				// now set the template size
				for(int i=0;i<Targets.Length;i++)
				{
					// The extent is the union of all block ranges: blocks spanning 100-250 and
					// 180-400 give Start 100, End 400 and Length 300.
					int start = Int32.MaxValue;
					int end = Int32.MinValue;
					for(int subInd=0;subInd<Targets[i].blocks.Length;subInd++)
					{
						for(int blkInd=0;blkInd<Targets[i].blocks[subInd].Length;blkInd++)
						{
							if(Targets[i].blocks[subInd][blkInd].TargetStart < start)
								start = Targets[i].blocks[subInd][blkInd].TargetStart;
							if(Targets[i].blocks[subInd][blkInd].TargetEnd > end)
								end = Targets[i].blocks[subInd][blkInd].TargetEnd;
						}					
					}
					Targets[i].Start = start;
					Targets[i].End = end;
					Targets[i].Length = end - start;
				}
				//templates
				for(int i=0;i<Templates.Length;i++)
				{
					int start = Int32.MaxValue;
					int end = Int32.MinValue;
					for(int subInd=0;subInd<Templates[i].blocks.Length;subInd++)
					{
						for(int blkInd=0;blkInd<Templates[i].blocks[subInd].Length;blkInd++)
						{
							if(Templates[i].blocks[subInd][blkInd].TemplateStart < start)
								start = Templates[i].blocks[subInd][blkInd].TemplateStart;
							if(Templates[i].blocks[subInd][blkInd].TemplateEnd > end)
								end = Templates[i].blocks[subInd][blkInd].TemplateEnd;
						}					
					}
					Templates[i].Start = start;
					Templates[i].End = end;
					Templates[i].Length = end - start;
				}

				// An Abort set during the grouping steps still returns without marking completion.
				if(sr != null)sr.Close();

				if(Abort == true)
				{
					return;
				}
				FullProcessingComplete = true;
				fireParsingEvent(-1,100);
			}
			catch(Exception)
			{
				if(sr != null)sr.Close();
				Abort = true;
				return;
			}

		}
		/// <summary>
		/// For each name, its blocks are regrouped by their Track into parallel arrays, where
		/// blockTracks[i] holds the track for blocks[i]. Each block also gets a reference to the
		/// new sequence, as Template or Target depending on isTemplate. Hashtable enumeration order
		/// is unspecified, so neither the returned order nor the track order is fixed.
		/// </summary>
		public TemplateSequence[] getTemplateSequence(Hashtable templateSequenceTable, bool isTemplate)
		{
			TemplateSequence[] ret  = new TemplateSequence[templateSequenceTable.Count];
			int count=0;
			foreach(string names in templateSequenceTable.Keys)
			{
				Hashtable perTrackTable = new Hashtable();
				TemplateSequence ts = new TemplateSequence();
				ts.name = names;

				ArrayList fbList = (ArrayList) templateSequenceTable[names];
				foreach(FeatureBlock fb in fbList)
				{
					if(!perTrackTable.ContainsKey(fb.Track))
					{
						perTrackTable.Add(fb.Track,new ArrayList());
					}
					((ArrayList)perTrackTable[fb.Track]).Add(fb);
					if(isTemplate)
						fb.Template = ts;
					else
						fb.Target = ts;
				}


				ts.blockTracks = new FeatureTrack[perTrackTable.Keys.Count];
				ts.blocks = new FeatureBlock[perTrackTable.Keys.Count][];
				int tracks = 0;
				foreach(FeatureTrack track in perTrackTable.Keys)
				{
					ts.blockTracks[tracks] = track;
					ArrayList curTrackList = (ArrayList)perTrackTable[track];
					ts.blocks[tracks]  = new FeatureBlock[curTrackList.Count];
					Array.Copy(curTrackList.ToArray(),ts.blocks[tracks],ts.blocks[tracks].Length);
					tracks++;
				}
				ret[count++] = ts;
			}
			return ret;
		}

		/// <summary>
		/// Runs a full analysis on one fixed file and prints the template and target counts.
		/// </summary>
		public static void aMain(string[] args)
		{
			PSLParser pp = new PSLParser();
			pp.FileName = @"c:\tmp\Mouse430A_2.link.psl";
			pp.doAnalysis();
			Console.WriteLine("{0}\t{1}",pp.Templates.Length,pp.Targets.Length);
		}
	}
}
