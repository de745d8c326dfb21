namespace com.elvanex.widget.prob
{
	/// <summary>
	/// Why the probability model cache changed: something was added or removed.
	/// </summary>
	public enum PROBREASON {ADD, REMOVE}
}
