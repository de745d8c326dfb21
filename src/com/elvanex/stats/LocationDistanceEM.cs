/*
 * Fits EM components that each stand for one position on one template sequence and strand, using
 * rows that map to feature blocks of a single feature type. Each entry of
 * MappingArray[row][template] pairs a feature type with a block index, which templateSequences
 * resolves to a block with a direction and start and end coordinates. getModelFromComponents
 * builds starting models from hard row selections, recalculateModel rebuilds them from soft
 * weights, and getResidual scores one row against one model as a mean distance. Slots are numbered
 * by template index for the forward strand and by template index plus template count for the
 * reverse strand.
 */
using com.elvanex.model;
using System;
namespace com.elvanex.stats {
	/// <summary>
	/// Summary description for LocationDistanceEM.
	/// </summary>
	public class LocationDistanceEM : AbstractEM {

		/// <summary>
		/// Only mapping entries whose first column equals this feature type are considered; entries
		/// of other types are skipped everywhere.
		/// </summary>
		protected int FeatureToUse = 0;
		
		protected seqexpress.genome.model.TemplateSequence[] templateSequences;
		/// <summary>
		/// Indexed by row, then template; each int[,] row is (feature type, block index), and a
		/// null row or template entry means no mapping.
		/// </summary>
		protected int[][][,] MappingArray;
		/// <summary>
		/// Penalty residual: twice the longest template length, so it exceeds the distance between
		/// positions inside one template. Computing it needs at least one template sequence.
		/// </summary>
		protected int MaxValue;

		public LocationDistanceEM(int[][][,] marray, seqexpress.genome.model.TemplateSequence[] temps, int ftu)
		{
			this.DisplayName = "Location Model EM";
			this.Id="LinearModelEMProcess";
			this.AssociatedThread.Name="LocationEMThread";

			this.templateSequences = temps;
			this.templateSequences = temps;
			this.MappingArray = marray;
			this.FeatureToUse = ftu;


			this.MaxValue = temps[0].Length;
			for(int i=1;i<templateSequences.Length;i++){
				if(this.MaxValue < temps[i].Length) this.MaxValue = temps[i].Length;
			}
			this.MaxValue*=2;
		}

		/// <summary>
		/// Counts how many rows map to each slot, with a row that hits both strands of a template
		/// counted once in each. For each component it counts the selected rows per slot, divides
		/// by those totals and keeps the slot with the highest share. Example with 3 templates: 10
		/// rows on slot 4, 4 of them selected, gives 0.4, and slot 4 means template 1 on the
		/// reverse strand.
		/// </summary>
		public override com.elvanex.stats.EMModel[] getModelFromComponents(Selection[] com) {
			int[] return_val = new int[com.Length];

			int[] freqMap = new int[this.templateSequences.Length * 2];

			for(int i=0;i<this.MappingArray.Length;i++){
				if(this.MappingArray[i]!=null){
					for(int j=0;j<this.MappingArray[i].Length;j++){
						if(this.MappingArray[i][j]!=null && this.MappingArray[i][j].Length>0){
							// The block scan stops once both strands have been seen, since further
							// blocks cannot change either flag.
							bool positive = false;
							bool negative = false;

							int[,] tmp = this.MappingArray[i][j];
							for(int k=0;k<tmp.GetLength(0);k++){
								if(tmp[k,0] == this.FeatureToUse){
									int ch = tmp[k,1];
									seqexpress.genome.model.FeatureBlock fb = this.templateSequences[j].blocks[this.FeatureToUse][ch];
									if(fb.TemplateForwardDirection)positive = true;
									else negative = true;
									if(positive && negative){
										break;
									}
								}
							}
							if(positive) freqMap[j]++;
							if(negative) freqMap[j+this.templateSequences.Length]++;
						}
					}
				}
			}

			for(int i=0;i<com.Length;i++){
				float[] freqs = new float[this.templateSequences.Length * 2];
				for(int j=0;j<com[i].Length;j++){
					if(com[i][j]){
						if(this.MappingArray[j]!=null){
							for(int k=0;k<this.MappingArray[j].Length;k++){
								if(this.MappingArray[j][k]!=null && this.MappingArray[j][k].Length>0){
									bool positive = false;
									bool negative = false;

									int[,] tmp = this.MappingArray[j][k];
									for(int k2=0;k2<tmp.GetLength(0);k2++){
										if(tmp[k2,0] == this.FeatureToUse){
											int ch = tmp[k2,1];
											seqexpress.genome.model.FeatureBlock fb = this.templateSequences[k].blocks[this.FeatureToUse][ch];
											if(fb.TemplateForwardDirection)positive = true;
											else negative = true;
											if(positive && negative){
												break;
											}
										}
									}
									if(positive) freqs[k]++;
									if(negative) freqs[k+this.templateSequences.Length]++;


								}
							}
						}
					}
				}

				// Slots that no row maps to stay at zero instead of being divided by zero.
				for(int k=0;k<freqs.Length;k++)
					if(freqMap[k]!=0)
						freqs[k]/=freqMap[k];

				// Strict comparison keeps the lowest slot on ties, and keeps slot 0 when every
				// share is zero.
				float maxVal = freqs[0];
				return_val[i] = 0;
				for(int k=0;k<freqs.Length;k++){
					if(maxVal < freqs[k]){
						maxVal = freqs[k];
						return_val[i] = k;
					}
				}
			}
			// Position is the mean start of forward blocks, or the mean end of reverse blocks,
			// over the selected rows on the chosen template and strand; blocks on the other strand
			// are ignored.
			float[] avgLocation = new float[com.Length];
			int[] numLocationFound = new int[com.Length];
			for(int i=0;i<com.Length;i++){
				bool forwardStrand = true;
				int CN = return_val[i];
				if(CN>=templateSequences.Length){
					forwardStrand = false;
					CN-=templateSequences.Length;
				}
				for(int j=0;j<com[i].Length;j++){
					if(com[i][j]){
						if(this.MappingArray[j]!=null && this.MappingArray[j][CN]!=null && this.MappingArray[j][CN].Length>0){
							int[,] tmp = this.MappingArray[j][CN];
							for(int k2=0;k2<tmp.GetLength(0);k2++){
								if(tmp[k2,0] == this.FeatureToUse){
									int ch = tmp[k2,1];
									seqexpress.genome.model.FeatureBlock fb = this.templateSequences[CN].blocks[this.FeatureToUse][ch];
									if(fb.TemplateForwardDirection && forwardStrand){
										avgLocation[i]+=(int)fb.TemplateStart;
										numLocationFound[i]++;
									}
									else if(!fb.TemplateForwardDirection && !forwardStrand){
										avgLocation[i]+=(int)fb.TemplateEnd;
										numLocationFound[i]++;
									}
								}
							}
						}
					}
				}
			}
			for(int i=0;i<avgLocation.Length;i++){
				// With no matching block the position becomes -1, which getResidual treats as a
				// model without a location.
				if(numLocationFound[i]==0)
					avgLocation[i]=-1;
				else
					avgLocation[i]/=(float)numLocationFound[i];
			}
			EMModel[] return_models = new EMModel[com.Length];
			for(int i=0;i<com.Length;i++){
				bool forwardStrand = true;
				int CN = return_val[i];
				if(CN>=this.templateSequences.Length){
					forwardStrand = false;
					CN-=this.templateSequences.Length;
				}
				return_models[i] = new LocationModel(CN, (int)avgLocation[i], forwardStrand);
			}
			return return_models;
		}

		/// <summary>
		/// This per-dimension form always reports zero distance.
		/// </summary>
		public override double getResidual(int rowNo, EMModel elm, int dim, int modelSub) {
			return 0;
		}

		/// <summary>
		/// Averages the absolute distance from the model position to the row's blocks on the
		/// model's template and strand, using the start for forward blocks and the end for reverse
		/// ones. A missing mapping, a position of -1 or no block on that strand gives MaxValue.
		/// Example: position 100 with forward starts 90 and 130 gives (10+30)/2 = 20.
		/// </summary>
		public override double getResidual(int rowNo, EMModel elm) {
			LocationModel m = (LocationModel)elm;
			if(this.MappingArray[rowNo]==null)return this.MaxValue;
			if(this.MappingArray[rowNo][m.ChromosomeNumber]==null || this.MappingArray[rowNo][m.ChromosomeNumber].Length==0) return this.MaxValue;
			if(m.position == -1)return this.MaxValue;
			int[,] tmp = this.MappingArray[rowNo][m.ChromosomeNumber];
			int numVals = 0;
			float avgDist = 0;
			for(int i=0;i<tmp.GetLength(0);i++){
				if(tmp[i,0] == this.FeatureToUse){
					seqexpress.genome.model.FeatureBlock fb = this.templateSequences[m.ChromosomeNumber].blocks[this.FeatureToUse][tmp[i,1]];
					if(fb.TemplateForwardDirection && m.ForwardStrand){
						avgDist+=(int)(Math.Abs(m.position - fb.TemplateStart));
						numVals++;
					}else if(!fb.TemplateForwardDirection && !m.ForwardStrand){
						avgDist+=(int)(Math.Abs(m.position - fb.TemplateEnd));
						numVals++;
					}
				}
			}
			if(numVals == 0) return this.MaxValue;
			return avgDist/(float)numVals;
		}

		/// <summary>
		/// weights[row][component] replaces hard selections; there must be at least one row,
		/// because weights[0] sets the component count. Here a slot's score is the mean weight of
		/// the rows mapping to it, not the share used in getModelFromComponents, and the highest
		/// score picks the slot.
		/// </summary>
		public override com.elvanex.stats.EMModel[] recalculateModel(double[][] weights) {
			int[] return_val = new int[weights[0].Length];
			for(int j=0;j<weights[0].Length;j++){
				double[] Frequencies = new double[this.templateSequences.Length * 2];
				int[] NumSamples = new int[this.templateSequences.Length * 2];
				for(int i=0;i<weights.Length;i++){

					if(this.MappingArray[i]!=null){
						for(int k=0;k<this.MappingArray[i].Length;k++){
							if(this.MappingArray[i][k]!=null && this.MappingArray[i][k].Length>0){
								bool positive = false;
								bool negative = false;

								int[,] tmp = this.MappingArray[i][k];
								for(int k2=0;k2<tmp.GetLength(0);k2++){
									if(tmp[k2,0] == this.FeatureToUse){
										int ch = tmp[k2,1];
										seqexpress.genome.model.FeatureBlock fb = this.templateSequences[k].blocks[this.FeatureToUse][ch];
										if(fb.TemplateForwardDirection)positive = true;
										else negative = true;
										if(positive && negative){
											break;
										}
									}
								}
								if(positive) {Frequencies[k]+=weights[i][j];NumSamples[k]++;}
								if(negative) {Frequencies[k+this.templateSequences.Length]+=weights[i][j];NumSamples[k+this.templateSequences.Length]++;}


							}
						}
					}

				}
				for(int i=0;i<Frequencies.Length;i++)
					if(NumSamples[i]!=0)
						Frequencies[i]/=NumSamples[i];

				double maxVal = Frequencies[0];
				return_val[j] = 0;
				for(int i=0;i<Frequencies.Length;i++){
					if(maxVal < Frequencies[i]){
						maxVal = Frequencies[i];
						return_val[j] = i;
					}
				}
			}
			// Weighted mean of block starts or ends. Each matching block adds its coordinate times
			// the row weight, and the divisor sums the same weights. Example: starts 100 and 200
			// with weights 0.75 and 0.25 give 125.
			double[] avgLocation = new double[weights[0].Length];
			double[] numLocationFound = new double[weights[0].Length];
			for(int j=0;j<weights[0].Length;j++){
				for(int i=0;i<weights.Length;i++){
					bool forwardStrand = true;
					int CN = return_val[j];
					if(CN>=this.templateSequences.Length){
						forwardStrand = false;
						CN-=this.templateSequences.Length;
					}

					if(this.MappingArray[i]!=null && this.MappingArray[i][CN]!=null && this.MappingArray[i][CN].Length>0){
							int[,] tmp = this.MappingArray[i][CN];
							for(int k2=0;k2<tmp.GetLength(0);k2++){
								if(tmp[k2,0] == this.FeatureToUse){
									int ch = tmp[k2,1];
									seqexpress.genome.model.FeatureBlock fb = this.templateSequences[CN].blocks[this.FeatureToUse][ch];
									if(fb.TemplateForwardDirection && forwardStrand){
										avgLocation[j]+=fb.TemplateStart*weights[i][j];
										numLocationFound[j]+=weights[i][j];
									}
									else if(!fb.TemplateForwardDirection && !forwardStrand){
										avgLocation[j]+=fb.TemplateEnd*weights[i][j];
										numLocationFound[j]+=weights[i][j];
									}
								}
							}
					}

				}
			}
			for(int i=0;i<avgLocation.Length;i++){
				if(numLocationFound[i]==0)
					avgLocation[i]=-1;
				else
					avgLocation[i]/=numLocationFound[i];
			}
			com.elvanex.stats.EMModel[] return_models = new com.elvanex.stats.EMModel[weights[0].Length];
			for(int i=0;i<weights[0].Length;i++){
				bool forwardStrand = true;
				int CN = return_val[i];
				if(CN>=this.templateSequences.Length){
					forwardStrand = false;
					CN-=this.templateSequences.Length;
				}
				// The averaged position is truncated to an int when the model is built; -1 stays
				// -1.
				return_models[i] = new LocationModel(CN, (int)avgLocation[i], forwardStrand);
			}
			return return_models;
		}
	}
}
