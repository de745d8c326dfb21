/*
 * Scores an ontology concept by the length of the String array stored in the map under its
 * accession; concepts missing from the map score 0.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using org.welvano.ontology;
using org.welvano.ontology.model;
using org.welvano.ontology.widget;
namespace com.elvanex.widget
{

  public class ExpressionOntologyScoreModel :   org.welvano.ontology.widget.ScoreModel
  {
	Hashtable nameMap;
  	public ExpressionOntologyScoreModel(Hashtable map, org.welvano.ontology.widget.ConceptModel cm) : base(cm) 
  	{ nameMap = map; }


	public override double getScore(org.welvano.ontology.model.Concept con) {
		if (nameMap.ContainsKey(con.Acc)) {
			// Every map value must be a String array, or the cast throws.
			String[] s = ( (String[]) nameMap[con.Acc]);
			return (double) s.Length;
		}
		else return 0;
	}
  }
}
