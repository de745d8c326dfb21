/*
 * Declares three delegate types, for score, selection and graph-change callbacks, and one browser
 * contract per model. Each contract has a setter that takes the model and a consumer method whose
 * parameters match that model's delegate. IOntologyBrowser adds no members and combines all three.
 */
using System.Windows.Forms;


using org.welvano.ontology.model;


namespace org.welvano.ontology.widget {
public delegate void ScoreModelEventHandler(ScoreModel sender, ScoreModelEventArgs e);
public delegate void GraphChangedEventHandler(ConceptModel sender, GraphChangedEventArgs e);
public delegate void GraphSelectionEventHandler(GraphSelectionModel sender, GraphSelectionEventArgs e);
public interface IScoreBrowser {
	void setScoreModel(ScoreModel sm);
	void scoreConsumer(ScoreModel gsm, ScoreModelEventArgs args);
}

public interface ISelectionBrowser {
	void setSelectionModel(GraphSelectionModel gsm);
	void selectionConsumer(GraphSelectionModel gsm, GraphSelectionEventArgs args);
}
public interface IConceptBrowser {
	void setConceptModel(ConceptModel cm);
	void changeConsumer(ConceptModel con, GraphChangedEventArgs args);
}
public interface IOntologyBrowser : IScoreBrowser, ISelectionBrowser, IConceptBrowser {
}



}
