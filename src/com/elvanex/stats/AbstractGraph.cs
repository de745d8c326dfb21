/*
 * Base graph type that only holds a display string, read and set through its getter and setter.
 */
namespace com.elvanex.stats

{
	public class AbstractGraph 
	{
		public string DisplayString;
		public AbstractGraph()
		{
		}

		public string getDisplayString(){
			return DisplayString;
		}

		public void setDisplayString(string name){
			DisplayString = name;
		}




	}
}
