/*
 * Builds a column Selection that drops every column whose header fails a value filter. For each
 * row, fby.Action picks which values are tested. It also picks whether the threshold fby.Item is
 * recomputed from that row's statistics, from the whole matrix, or left as set. Failing headers
 * gather in a hashtable, and the result marks them false. fby.Item is overwritten on the caller's
 * object.
 */
using System;
using System.Collections;
using com.elvanex.stats;
using com.elvanex.model;
using com.elvanex.util;

namespace com.elvanex.util {
   public class SelectionByFilter {
        public SelectionByFilter() {
        }
        
        public static Selection getSelection(Matrix m, FilterByValue fby) {
            MatrixStats mstat = m.Statistics;
            string [] rowNames = m.RowNames;
            
            /** Comment: Hashtable to record values that could not pass filter across all rows.*/
            Hashtable ht = new Hashtable();
            
            for(int i=0; i<m.NumberOfRows; i++) {
                /** Comment: Marks how values should be calculated.*/
                bool DEFAULT = false;
                bool ALL_ROWS = false;
                bool CALC_VALUE = true;
                
                // "All Experiments" tests every value of every row against a threshold from that
                // row's own mean and deviation.
                if(fby.Action.Equals("All Experiments")) {
                    DEFAULT = true;
                    CALC_VALUE = true;
                }
                else if(fby.Action.Equals("All Genes")) {
                    DEFAULT = true;
                    CALC_VALUE = false;
                }
                else if(fby.Action.Equals("Gene Max-Min") || fby.Action.Equals("Gene Max/Min")) {
                    DEFAULT = true;
                    ALL_ROWS = true;
                    CALC_VALUE = false;
                }
                else {
                    CALC_VALUE = true;
                    
                    if(rowNames[i].Equals(fby.Action)) {
                        DEFAULT = true;
                    }
                }
                
                bool calcOK = false;
                // Without a label the threshold is not recomputed, so fby.Item keeps whatever
                // value it already held.
                if(fby.Label == null || fby.Label.Length == 0)
                    calcOK = false;
                else
                    calcOK = true;

                /** Comment: Calculates fby.Item after the criterion is checked.*/
                if(CALC_VALUE && calcOK) {
                    // Labels outside these five leave fby.Item unchanged.
                    switch(fby.Label) {
                        case("Mean"): fby.Item = mstat.getRowMeans()[i]; break;
                        case("Mean+StdDev"): fby.Item = mstat.getRowMeans()[i] + mstat.getRowStdDevs()[i]; break;
                        case("Mean-StdDev"): fby.Item = mstat.getRowMeans()[i] - mstat.getRowStdDevs()[i]; break; 
                        case("Mean+2*StdDev"): fby.Item = mstat.getRowMeans()[i] + 2*mstat.getRowStdDevs()[i]; break;
                        case("Mean-2*StdDev"): fby.Item = mstat.getRowMeans()[i] - 2*mstat.getRowStdDevs()[i]; break;
                    }
                }

                /** Comment: Tests all values or values per row.*/
                if(DEFAULT) {
                    // E.g. under All Genes with Label Mean and a matrix mean of 5, each m[i][j]
                    // goes to fby.filter with fby.Item set to 5; fby.filter decides what passes.
                    for(int j=0; j<m.NumberOfColumns; j++) {
                        double value = m[i][j];

						if(ALL_ROWS) {
							// Later rows skip this branch, so each column's derived value is
							// tested once.
							if(i == 0) {
                                double newValue = m[i][j];
                                
                                if(fby.Action.Equals("Gene Max-Min")) {
                                    newValue = mstat.getColMaxs()[j] - mstat.getColMins()[j];
                                }
                                else if(fby.Action.Equals("Gene Max/Min")) {
                                    newValue = mstat.getColMaxs()[j] / mstat.getColMins()[j];
                                }
                                
                                if(!CALC_VALUE && calcOK) {
                                    switch(fby.Label) {
                                        case("Mean"): fby.Item = mstat.getMean(); break;
                                        case("Mean+StdDev"): fby.Item = mstat.getMean() + mstat.getStdDev(); break;
                                        case("Mean-StdDev"): fby.Item = mstat.getMean() - mstat.getStdDev(); break; 
                                        case("Mean+2*StdDev"): fby.Item = mstat.getMean() + 2*mstat.getStdDev(); break;
                                        case("Mean-2*StdDev"): fby.Item = mstat.getMean() - 2*mstat.getStdDev(); break;
                                    }
                                }
                                	
                                // The ContainsKey check is needed because Hashtable.Add throws on
                                // a key already present; keying by header also drops columns that
                                // share a header together.
                                if(!fby.filter(newValue))
                                    if(!ht.ContainsKey(m.Headers[j]))
                                        ht.Add(m.Headers[j],null);
                            }
                        }
                        else {
                            if(!CALC_VALUE) {
                                switch(fby.Label) {
                                    case("Mean"): fby.Item = mstat.getMean(); break;
                                    case("Mean+StdDev"): fby.Item = mstat.getMean() + mstat.getStdDev(); break;
                                    case("Mean-StdDev"): fby.Item = mstat.getMean() - mstat.getStdDev(); break; 
                                    case("Mean+2*StdDev"): fby.Item = mstat.getMean() + 2*mstat.getStdDev(); break;
                                    case("Mean-2*StdDev"): fby.Item = mstat.getMean() - 2*mstat.getStdDev(); break;
                                }
                            }

                            if(!fby.filter(value))
                                if(!ht.ContainsKey(m.Headers[j]))
                                    ht.Add(m.Headers[j],null);
                        }
                    }
                }
            }

            /** Comment: Returns null if all values are removed.*/
		    if((m.NumberOfColumns - ht.Keys.Count) <= 0)
				return null;

            // Reached only when some column survives; e.g. with headers A, B, C and only B
            // recorded, the selection is true, false, true.
            Selection select = new Selection(m.NumberOfColumns);
            for(int i=0; i<m.NumberOfColumns; i++) {
                if(ht.ContainsKey(m.Headers[i]))
                    select[i] = false;
                else
                    select[i] = true;
            }
            
            return select;   
        }
   }
}
