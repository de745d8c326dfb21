using org.welvano.ontology.model;
using org.welvano.ontology.widget;

namespace com.elvanex.go.widget
{
	/// <summary>
	/// The radial ontology graph as GoGroup uses it: the concept shown in the middle can be read and set.
	/// </summary>
	public class GoViewer : OntologyGraphWidget
	{
		public Concept Concept {
			get { return CurrentConcept; }
			set { CurrentConcept = value; }
		}
	}
}
